/*
 * Adds started and finished events to the common task events.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IAsyncTaskEvents : ITaskEvents
    {
        event TaskStarted    OnTaskStarted;
        event TaskFinished   OnTaskFinished;
    }
}
