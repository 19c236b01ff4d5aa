/*
 * Task whose Execute returns its ITaskResult directly.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public interface ISyncTask : ITask
    {
        ITaskResult Execute();
    }
}
