/*
 * Task lifecycle stages numbered 0 to 3 in declared order. default(TaskStatus) is New.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public enum TaskStatus
    {
        New,
        Initialized,
        Running,
        Finished
    }
}
