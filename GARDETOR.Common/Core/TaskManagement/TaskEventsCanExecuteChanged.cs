/*
 * Callback signature that passes an ITask and its new can-execute flag.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void TaskEventsCanExecuteChanged(ITask sender, bool canExecute);
}
