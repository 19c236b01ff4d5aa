/*
 * Handler signature giving the task and the step data, matching the argument of
 * ITask.FinishCurrentStep.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void CurrentStepFinishingDelegate(ITask sender, object stepData);
}
