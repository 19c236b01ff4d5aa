using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.GIS.SensorSystem
{
    /// <summary>
    /// Represents the device connection information for a file device connection.
    /// </summary>
    public interface IDeviceConnectionInformationFile : IDeviceConnectionInformation
    {
        /// <summary>
        /// Gets or sets the path of the data file.
        /// </summary>
        IFilePath FilePath { get; set; }
    }
}
