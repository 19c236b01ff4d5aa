using GARDETOR.Common.Core.Report;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Report
{
    /// <summary>
    /// Representing a measurement report.
    /// </summary>
    public interface IReportMeasurement : IReport
    {
        #region Properties

        /// <summary>
        /// Gets the feature.
        /// </summary>
        IFeature Feature { get; }

        /// <summary>
        /// Gets the feature layer.
        /// </summary>
        IFeatureLayer FeatureLayer { get; }

        #endregion
    }
}
