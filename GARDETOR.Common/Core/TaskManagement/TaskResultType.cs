/*
 * Outcome of a task. Canceled is 0, so default(TaskResultType) is Canceled.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public enum TaskResultType
    {
        Canceled = 0,
        Successful = 1,
        Unsuccessful = 2
    }
}
