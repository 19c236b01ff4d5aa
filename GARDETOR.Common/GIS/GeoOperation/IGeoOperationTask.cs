using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.GIS.GeoOperation
{
    /// <summary>
    /// A geo operation that runs as an asynchronous task.
    /// </summary>
    public interface IGeoOperationTask : IAsyncTask
    {
    }
}
