/*
 * Observable GNSS section, reached through IConfigurationGISApplication.GNSS. Some settings are
 * get-only IProperty<T> wrappers and others are plain settable properties, so code that writes a
 * setting must use the form that setting has.
 */
using System.Collections.Generic;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.GIS.SensorSystem;

namespace GARDETOR.Common.GIS.ApplicationConfiguration
{
    /// <summary>
    /// Interface representing the GNSS configuration.
    /// </summary>
    public interface IConfigurationGNSS : IObservableClass
    {
        #region Properties

        IList<IDeviceConnectionInformation> AvailableDeviceConnectionInformation { get; }

        /// <summary>
        /// Holds one IDeviceConnectionInformation, the same type as the items of
        /// AvailableDeviceConnectionInformation.
        /// </summary>
        IProperty<IDeviceConnectionInformation> DeviceConnectionInformation { get; }

        IProperty<int> MeasurementContinuousTimeInterval { get; }

        IProperty<int> MeasurementContinuousDistanceInterval { get; }

        IProperty<int> MeasurementPositionCount { get; }

        /// <summary>
        /// Takes one GNSSQualityControl mode: Disabled (0), Warning (1) or ExcludePositions (2).
        /// </summary>
        GNSSQualityControl QualityControl { get; set; }

        /// <summary>
        /// The EPE check is a plain bool and double pair, while the PDOP check below wraps the same
        /// two kinds of value in IProperty.
        /// </summary>
        bool QualityControlEPE { get; set; }

        double QualityControlEPEMaximum { get; set; }

        IProperty<bool> QualityControlPDOP { get; }

        IProperty<double> QualityControlPDOPMaximum { get; }

        IProperty<double> QualityIndicatorPDOPValueMediumMax { get; }

        IProperty<double> QualityIndicatorPDOPValueMediumMin { get; }

        /// <summary>
        /// The log switch and its file path are set independently.
        /// </summary>
        bool DeviceRawDataLogToFile { get; set; }

        IFilePath DeviceRawDataLogFilePath { get; set; }

        #endregion Properties
    }
}
