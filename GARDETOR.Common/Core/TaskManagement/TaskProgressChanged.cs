/*
 * Callback that passes only the ITask, so any progress data must be read from the sender.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void TaskProgressChanged(ITask sender);
}
