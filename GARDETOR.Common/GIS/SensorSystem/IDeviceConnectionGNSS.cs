namespace GARDETOR.Common.GIS.SensorSystem
{
    /// <summary>
    /// Represents a connection to a Global Navigation Satellite System (GNSS) device.
    /// </summary>
    public interface IDeviceConnectionGNSS : IDeviceConnection
    {
        /// <summary>
        /// Called when the device reports a new position.
        /// </summary>
        event DeviceConnectionGNSSPositionChanged PositionChanged;
    }
}
