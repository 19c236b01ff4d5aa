using System;

namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Handler of the loading-progress events of a view (BaseView.LoadingNextStep, LoadingFinished).
    /// </summary>
    public delegate void ProgressBarNewStepEventHandler(object sender, ProgressBarNewStepEventArgs e);

    /// <summary>
    /// A loading step of a view, for a progress bar of the host: step currentStep of numberOfSteps.
    /// </summary>
    public class ProgressBarNewStepEventArgs : EventArgs
    {
        #region Constructors
        public ProgressBarNewStepEventArgs(int currentStep, int numberOfSteps, string stepDescription)
        {
            CurrentStep = currentStep;
            NumberOfSteps = numberOfSteps;
            StepDescription = stepDescription;
        }
        #endregion

        #region Properties
        /// <summary>The step reached (1-based).</summary>
        public int CurrentStep { get; private set; }

        /// <summary>The number of steps.</summary>
        public int NumberOfSteps { get; private set; }

        /// <summary>What the step does, to show beside the bar.</summary>
        public string StepDescription { get; private set; }
        #endregion
    }
}
