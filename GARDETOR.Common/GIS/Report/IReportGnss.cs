using GARDETOR.Common.Core.Report;
using GARDETOR.Common.GIS.ApplicationConfiguration;
using GARDETOR.Common.GIS.CoordinateSystem;
using GARDETOR.Common.GIS.Geometry;
using GARDETOR.Common.GIS.SensorSystem;
using System.Collections.Generic;

namespace GARDETOR.Common.GIS.Report
{
    /// <summary>
    /// Representing a Gnss report.
    /// </summary>
    public interface IReportGnss : IReport
    {
        #region Properties

        /// <summary>
        /// Gets the Gnss configuration.
        /// </summary>
        IConfigurationGNSS GnssConfiguration { get; }

        /// <summary>
        /// Gets the original Gnss point.
        /// </summary>
        IPoint GnssPointOriginal { get; }

        /// <summary>
        /// Gets the projected Gnss point.
        /// </summary>
        IPoint GnssPointProjected { get; }

        /// <summary>
        /// Gets the projection.
        /// </summary>
        ISpatialReference Projection { get; }

        /// <summary>
        /// Extracted auxiliary data from the Gnss measurement.
        /// </summary>
        IPointAuxiliaryDataGNSS AuxiliaryData { get;}

        /// <summary>
        /// Extracted PDOP quality from the Gnss measurement.
        /// </summary>
        GNSSPDOPQuality PDOPQuality { get; }

        /// <summary>
        /// True if this report is the result of a set of measurements, namely the average report, else false.
        /// </summary>
        bool IsAveraged { get; }

        /// <summary>
        /// Original measurements in case this report contains an average of them.
        /// </summary>
        IList<IPoint> MeasurementsOriginal { get; }

        /// <summary>
        /// Projected measurements in case this report contains an average of them.
        /// </summary>
        IList<IPoint> MeasurementsProjected { get; }

        #endregion
    }
}
