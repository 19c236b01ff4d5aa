using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.GIS.ApplicationConfiguration
{
    /// <summary>
    /// Interface representing the geo operation task configuration.
    /// </summary>
    public interface IConfigurationGeoOperationTasks : IObservableClass
    {
        #region Properties

        /// <summary>
        /// When false, geo operations must not produce multipart geometries.
        /// </summary>
        bool AllowCreationOfMultipartGeometries { get; set; }

        /// <summary>
        /// When true, stamp out applies only to geometries lying within the stamp.
        /// </summary>
        bool RestrictStampOutToGeometriesWithin { get; set; }

        #endregion Properties
    }
}
