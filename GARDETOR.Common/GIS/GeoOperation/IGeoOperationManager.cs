/*
 * Runs geo operations as asynchronous tasks keyed by GeoOperationTaskType. It starts a task,
 * cancels running tasks with an option to wait for the cancel, returns display info for a task
 * kind, and raises an event for application-specific requests.
 */
using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IGeoOperationManager : IAsyncTaskEvents
    {
        void CancelGeoOperationTasks(bool waitForCancel);
        IGeoOperationTask StartGeoOperationTask(GeoOperationTaskType geoOperationTaskType);
        IGeoOperationTaskInfo GetGeoperationTaskInfo(GeoOperationTaskType geoOperationTaskType);
        event GeoOperationManagerApplicationSpecificGeoOperationRequested ApplicationSpecificGeoOperationRequested;
    }
}
