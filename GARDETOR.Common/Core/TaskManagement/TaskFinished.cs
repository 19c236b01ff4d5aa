/*
 * Callback signature that passes an IAsyncTask together with its ITaskResult.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void TaskFinished(IAsyncTask sender, ITaskResult asyncTaskResult);
}
