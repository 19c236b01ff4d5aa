using GARDETOR.Common.GIS.Geometry;
using System.Collections.Generic;

namespace GARDETOR.Common.GIS.SensorSystem
{
    /// <summary>
    /// Represents auxiliary data of a Global Navigation Satellite System (GNSS) point.
    /// </summary>
    public interface IPointAuxiliaryDataGNSS : IGeometryAuxiliaryData
    {
        /// <summary>
        /// Gets the altitude of the point.
        /// </summary>
        double Altitude { get; }

        /// <summary>
        /// Gets the correction type of the point.
        /// </summary>
        GNSSCorrectionType CorrectionType { get; }

        /// <summary>
        /// Gets the course of the point.
        /// </summary>
        double Course { get; }

        /// <summary>
        /// Gets the horizontal accuracy of the point.
        /// </summary>
        double HorizontalAccuracy { get; }

        /// <summary>
        /// Gets a flag indicating if the fix of the point is valid.
        /// </summary>
        bool IsValidFix { get; }

        /// <summary>
        /// Gets the propability dilusion of precision (PDOP) of the point.
        /// </summary>
        double PDOP { get; }

        /// <summary>
        /// Gets the number of satellites that are available.
        /// </summary>
        int SatelliteCountAvailable { get; }

        /// <summary>
        /// Gets the number of satellites that are used to calculate the position.
        /// </summary>
        int SatelliteCountUsed { get; }

        /// <summary>
        /// Gets the speed of the point.
        /// </summary>
        double Speed { get; }

    }


    /// <summary>
    /// Represents auxiliary data of a Global Navigation Satellite System (GNSS) measurement point.
    /// This auxiliary data includes a list of more detailed measurement points from which this point was created.
    /// </summary>
    public interface IPointAuxiliaryDataGNSSMeasurement : IPointAuxiliaryDataGNSS
    {
        /// <summary>
        /// Gets the list of measurements.
        /// </summary>
        IList<IPoint> Measurements { get; }
    }
}
