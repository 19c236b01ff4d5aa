using GARDETOR.Common.GIS.SensorSystem;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Report;

namespace GARDETOR.Common.GIS.Report
{
    /// <summary>
    /// Representing a report manager for Gnss reports.
    /// </summary>
    public interface IReportManagerGnss : IReportManager<IReportGnss>, ITimelineNavigator<IReportGnss>
    {
        /// <summary>
        /// Event triggered when the Gnss report manager receives a new report on position.
        /// </summary>
        event GnssReportOnPositionDelegate GnssReportOnPosition;

        /// <summary>
        /// Event triggered when the Gnss report manager receives new data from a
        /// measure device instance in reaction to a request (new Gnss position, etc.)
        /// </summary>
        event GnssReportDeviceRawDataReceived DeviceRawDataReceived;
    }
}
