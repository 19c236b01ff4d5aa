/*
 * Events shared by tasks for can-execute changes, messages and progress changes.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public interface ITaskEvents
    {
        event TaskEventsCanExecuteChanged CanExecuteChanged;
        event TaskMessage OnTaskMessage;
        event TaskProgressChanged OnTaskProgressChanged;
    }
}
