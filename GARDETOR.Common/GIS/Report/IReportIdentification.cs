using GARDETOR.Common.Core.Report;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Report
{
    /// <summary>
    /// Representing a feature report.
    /// </summary>
    public interface IReportIdentification : IReport
    {
        #region Properties

        /// <summary>
        /// Gets the feature.
        /// </summary>
        IFeature Feature { get; }

        /// <summary>
        /// Gets the feature layer of the report.
        /// </summary>
        IFeatureLayer FeatureLayer { get; }

        #endregion
    }
}
