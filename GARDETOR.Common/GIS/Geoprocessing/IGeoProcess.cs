using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.GIS.Geoprocessing
{
    /// <summary>
    /// Enumeration of the supported geoprocess types.
    /// </summary>
    public enum GeoProcessType
    {
        /// <summary>
        /// The buffer geoprocess type.
        /// </summary>
        Buffer,

        /// <summary>
        /// The copy feature geoprocess type.
        /// </summary>
        CopyFeature,

        /// <summary>
        /// The copy offset geoprocess type.
        /// </summary>
        CopyOffset,

        /// <summary>
        /// The delete feature geoprocess type.
        /// </summary>
        DeleteFeature,

        /// <summary>
        /// The explode multipart feature geoprocess type.
        /// </summary>
        ExplodeMultipart,

        /// <summary>
        /// The fill holes geoprocess type.
        /// </summary>
        FillHoles,

        /// <summary>
        /// The intersect geoprocess type.
        /// </summary>
        Intersect,

        /// <summary>
        /// The line to polygon geoprocess type.
        /// </summary>
        LineToPolygon,

        /// <summary>
        /// The merge geoprocess type.
        /// </summary>
        Merge
    }

    /// <summary>
    /// Represents a running or finished geoprocess.
    /// </summary>
    public interface IGeoProcess : IAsyncTask
    {
        /// <summary>
        /// Gets the type of the geoprocess.
        /// </summary>
        GeoProcessType GeoProcessType { get; }

        /// <summary>
        /// Gets the parameter set the geoprocess is executed with.
        /// </summary>
        IGeoProcessParameterSet Parameters { get; }
    }
}
