using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Report;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Report
{
    /// <summary>
    /// Representing a report manger for measurement reports.
    /// </summary>
    public interface IReportManagerMeasurement : IReportManager<IReportMeasurement>, ITimelineNavigator<IReportMeasurement>
    {
        /// <summary>
        /// Creates a report for a feature synopsis, and adds the report to the manager.
        /// </summary>
        /// <param name="featureSynopsis">The feature synopsis.</param>
        void CreateReport(IFeatureSynopsis featureSynopsis);
    }
}
