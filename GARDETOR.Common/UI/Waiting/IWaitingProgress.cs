/*
 * Adds step progress to a wait display: a step count, the current step, stepping, resetting, a
 * marquee style and automatic closing.
 */
namespace GARDETOR.Common.UI.Waiting
{
  public interface IWaitingProgress : IWaiting, GARDETOR.Common.Core.IBasic
  {
    bool AutoClose { get; set; }
    bool Finished { get; }

    int StepCount { get; set; }

    void PerformStep();

    void ResetSteps();

    void ResetSteps(int newStepCount);

    int CurrentStep { get; set; }
    bool MarqueeStyle { get; set; }
  }
}
