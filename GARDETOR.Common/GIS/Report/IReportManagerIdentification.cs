using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Report;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Report
{
    /// <summary>
    /// Representing a report manager for feature reports.
    /// </summary>
    public interface IReportManagerIdentification : IReportManager<IReportIdentification>, ITimelineNavigator<IReportIdentification>
    {
        /// <summary>
        /// Creates a report for a feature synopsis and adds it to the manager.
        /// </summary>
        /// <param name="featureSynopsis">The feature synopsis.</param>
        void CreateReport(IFeatureSynopsis featureSynopsis);

        /// <summary>
        /// Creates a report for a specific feature and focuses the feature at the map view.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="featureLayer">The feature layer.</param>
        void CreateReportAndFocus(IFeature feature, IFeatureLayer featureLayer);
    }
}
