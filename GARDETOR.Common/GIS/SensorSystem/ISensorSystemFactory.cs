using System.Collections.Generic;

namespace GARDETOR.Common.GIS.SensorSystem
{
    /// <summary>
    /// Represents the sensor system factory which can be used to create objects in the namespace SensorSystem.
    /// </summary>
    public interface ISensorSystemFactory
    {
        /// <summary>
        /// Gets a list of available Global Navigation Satellite System (GNSS) device connection interfaces. 
        /// </summary>
        IList<IDeviceConnectionGNSS> GNSSDeviceConnectionsAvailable { get; }

        /// <summary>
        /// Creates a Global Navigation Satellite System (GNSS) device connection interface.
        /// </summary>
        /// <param name="deviceConnectionInformation">Contains the information to establish a connection.</param>
        /// <returns>A Global Navigation Satellite System (GNSS) device connection interface.</returns>
        IDeviceConnectionGNSS CreateGNSSDeviceConnection(IDeviceConnectionInformation deviceConnectionInformation);
    }
}
