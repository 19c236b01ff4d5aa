namespace GARDETOR.Common.GIS.SensorSystem
{
    /// <summary>
    /// Handler is called when the device connection is closed.
    /// </summary>
    /// <param name="deviceConnection">The device connection.</param>
    public delegate void DeviceConnectionClosed(IDeviceConnection deviceConnection);

    /// <summary>
    /// Handler is called when the device connection is opend.
    /// </summary>
    /// <param name="deviceConnection">The device connection.</param>
    public delegate void DeviceConnectionOpened(IDeviceConnection deviceConnection);

    /// <summary>
    /// Handler is called when the device connection received raw data.
    /// </summary>
    /// <param name="deviceConnection">The device connection that received the raw data.</param>
    /// <param name="rawData">The raw data.</param>
    public delegate void DeviceConnectionRawDataReceived(IDeviceConnection deviceConnection, string rawData);

    /// <summary>
    /// Represents a connection to a device.
    /// </summary>
    public interface IDeviceConnection
    {
        /// <summary>
        /// Gets the information used to establish the connection.
        /// </summary>
        IDeviceConnectionInformation DeviceConnectionInformation { get; }

        /// <summary>
        /// Gets a flag indicating if the connection is open.
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        void Close();

        /// <summary>
        /// Opens the connection.
        /// </summary>
        void Open();

        /// <summary>
        /// Called when the connection has been closed.
        /// </summary>
        event DeviceConnectionClosed Closed;

        /// <summary>
        /// Called when the connection has been opened.
        /// </summary>
        event DeviceConnectionOpened Opened;

        /// <summary>
        /// Called when the connection received raw data.
        /// </summary>
        event DeviceConnectionRawDataReceived RawDataReceived;
    }
}
