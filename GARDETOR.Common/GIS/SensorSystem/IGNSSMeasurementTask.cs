using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.GIS.SensorSystem
{
    /// <summary>
    /// A GNSS measurement that runs as an asynchronous task.
    /// </summary>
    public interface IGNSSMeasurementTask : IAsyncTask
    {
    }
}
