using System;
using GARDETOR.Common.Core.Units;
using GARDETOR.Common.GIS.CoordinateSystem;
using GARDETOR.Common.GIS.Geometry;
using GARDETOR.Common.GIS.SensorSystem;

namespace GARDETOR.Common.GIS.StakeOut
{
    /// <summary>
    /// Delegate for the PositionChanged event.
    /// </summary>
    /// <param name="positionData">PositionData containing several position information.</param>
    public delegate void PositionChangedDelegate(IStakeOutPositionData positionData);

    /// <summary>
    /// Interface contains at least the information which is required for the visualization.
    /// </summary>
    public interface IStakeOutPositionData
    {
        /// <summary>
        /// Parameter provides details about "inPosition"-state. Means if the current position is within tolerance or not.
        /// </summary>
        PositionStatus PositionStatus { get; }

        /// <summary>
        /// Current Quality of the GNSS signal. 
        /// </summary>
        GNSSPDOPQuality PositionQuality { get; }

        /// <summary>
        /// Position where the user is heading towards.
        /// </summary>
        IPoint TargetPosition { get; }

        /// <summary>
        /// Current position of the user.
        /// </summary>
        IPoint CurrentPosition { get; }

        /// <summary>
        /// Euclidean distance between the current user position and the target position.
        /// </summary>
        IPoint Distance { get; }

        /// <summary>
        /// More unserable way of the GetPositionInformation.Distance parameter. Range is restricted to the x and y plane.
        /// </summary>
        double DistanceEuclidian { get; }

        /// <summary>
        /// Angle pointet to the position towards the north.
        /// </summary>
        double AngleCurrentDirection { get; }

        /// <summary>
        /// Angle rotation between the current moving direction and the angle towards the north.
        /// </summary>
        double AngleNorthToTargetPosition { get; }

        /// <summary>
        /// Unit of the Horizontal-coordinates according to the projection
        /// </summary>
        IUnit CoordinateUnitXY { get; }

        /// <summary>
        /// Unit of the Vertical-coordinates according to the projection coordinate system.
        /// </summary>
        ILinearUnit CoordinateUnitZ { get; }

        /// <summary>
        /// Boolean flag if the current Target position has a real z coordinate or is just 0.
        /// </summary>
        Boolean HasZ { get; }

        /// <summary>
        /// Exact reference to the sketchGeometry which is represented by the TargetPosition.
        /// </summary>
        IGeometry TargetPositionOwner { get; }

        /// <summary>
        /// Information about the ICoordinateSystem system of the whole StakeOut - function.
        /// </summary>
        ICoordinateSystem PositionCoordinateSystem { get; }
    }
}
