using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.GIS.Geoprocessing
{
    /// <summary>
    /// Represents an geoprocessor which can be used to execute geoprocessing.
    /// </summary>
    public interface IGeoProcessor : IAsyncTaskEvents, ITaskEvents
    {
        /// <summary>
        /// True if there are running geoprocesses, otherwise false.
        /// </summary>
        bool HasRunningGeoProcesses { get; }

        /// <summary>
        /// Cancels all running geoprocesses.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Creates a geoprocess parameter set for the given geoprocess type.
        /// </summary>
        /// <param name="geoProcessType">The geoprocess type.</param>
        /// <returns>The created geoprocess parameter set.</returns>
        IGeoProcessParameterSet CreateGeoProcessParameterSet(GeoProcessType geoProcessType);

        /// <summary>
        /// Executes the geoprocess with a given geoprocess parameter set.
        /// </summary>
        /// <param name="geoProcessParameterSet">The geoprocess parameter set.</param>
        /// <param name="trackCancel">The track cancel object.</param>
        /// <returns>The geoprocess.</returns>
        IGeoProcess Execute(IGeoProcessParameterSet geoProcessParameterSet, ITrackCancel trackCancel);
    }
}
