using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.GIS.SensorSystem
{
    /// <summary>
    /// Enumeration of the supported data protocol types.
    /// </summary>
    public enum ProtocolType
    {
        /// <summary>
        /// The data protocol is undefined.
        /// </summary>
        undefined = 0,
        
        /// <summary>
        /// The data protocol is the NMEA communication protocol of Gnss devices.
        /// </summary>
        GNSS_NMEA_Com = 1,

        /// <summary>
        /// The data protocol is the NMEA communication protocol of Gnss devices for file communication.
        /// </summary>
        GNSS_NMEA_File = 2
    }

    /// <summary>
    /// Represents the information which should be needed to establish a device connection.
    /// </summary>
    public interface IDeviceConnectionInformation : IObservableClass
    {
        /// <summary>
        /// Gets the data protocol type.
        /// </summary>
        ProtocolType ProtocolType { get; }

        /// <summary>
        /// Gets the data protocol name.
        /// </summary>
        string ProtocolName { get; }
    }

    /// <summary>
    /// Represents the device connection information for a COM device connection.
    /// </summary>
    public interface IDeviceConnectionInformationCOM : IDeviceConnectionInformation
    {
        /// <summary>
        /// Gets or sets the COM port name (eg. COM0).
        /// </summary>
        string COMPortName { get; set; }

        /// <summary>
        /// Gets or sets the baudrate (eg. 9600).
        /// </summary>
        int BaudRate { get; set; }
    }
}
