using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.SensorSystem;

namespace GARDETOR.Common.GIS.Report
{
    /// <summary>
    /// Delegate with data for the receive report on position event.
    /// </summary>
    /// <param name="sender">The report sender.</param>
    /// <param name="report">The position report.</param>
    public delegate void GnssReportOnPositionDelegate(IReportManagerGnss sender, IReportGnss report);

    /// <summary>
    /// Delegate with data for the receive report on device new raw data event.
    /// </summary>
    /// <param name="sender">The report sender.</param>
    /// <param name="deviceConnection">The source device connection.</param>
    /// <param name="newRawData">The new raw data received.</param>
    public delegate void GnssReportDeviceRawDataReceived(IReportManagerGnss sender, IDeviceConnection deviceConnection, string newRawData);
}
