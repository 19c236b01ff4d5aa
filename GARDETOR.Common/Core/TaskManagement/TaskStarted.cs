/*
 * Callback signature that passes only the IAsyncTask, with no further data.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void TaskStarted(IAsyncTask sender);
}
