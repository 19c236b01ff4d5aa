using GARDETOR.Common.Core;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.Geometry;
using GARDETOR.Common.GIS.SensorSystem;
using System;

namespace GARDETOR.Common.GIS.StakeOut
{
    /// <summary>
    /// Delegate for the StakeOut active state changed event.
    /// </summary>
    /// <param name="active">New StakeOut active state.</param>
    public delegate void StakeOutActiveStateChangedDelegate(Boolean active);

    /// <summary>
    /// Delegate for the StakeOut vertex changed event.
    /// </summary>
    /// <param name="stakeOutVertex">Current position the user is heading towards to.</param>
    public delegate void StakeOutVertexChangedDelegate(IPoint stakeOutVertex);

    /// <summary>
    /// Enum represents the different positions are within pretolerance.
    /// </summary>
    public enum PositionStatus
    {
        /// <summary>
        /// Position is not inside pretolerance.
        /// </summary>
        NotInPosition,

        /// <summary>
        /// X- and Y-Coordinatese are within pretolerance.
        /// </summary>
        InPositionXY,

        /// <summary>
        /// Z-Coordinat is within pretolerance.
        /// </summary>
        InPositionZ,

        /// <summary>
        /// X-, Y- and Z-Coordinat are within pretolerance.
        /// </summary>
        InPositionXYZ
    }

    /// <summary>
    /// Manages the StakeOut function.
    /// </summary>
    public interface IStakeOutManager : IAsyncTaskEvents, ITaskEvents, IBasic
    {
        /// <summary>
        /// Called when the position data changed.
        /// </summary>
        event PositionChangedDelegate PositionChanged;

        /// <summary>
        /// Called when the StakeOut active state changed.
        /// </summary>
        event StakeOutActiveStateChangedDelegate StakeOutActiveStateChanged;

        /// <summary>
        /// Called when the StakeOut vertex changed.
        /// </summary>
        event StakeOutVertexChangedDelegate StakeOutVertexChanged;

        /// <summary>
        /// Gets the map view the StakeOut is working on.
        /// </summary>
        IMapView ParentMapView { get; }

        /// <summary>
        /// Gets the position the user is heading towards.
        /// </summary>
        IPoint StakeOutVertex { get; }

        /// <summary>
        /// Starts the task to select the StakeOut vertex.
        /// </summary>
        /// <returns>The select task.</returns>
        IStakeOutSelectTask StartStakeOutTask();

        /// <summary>
        /// Stops the StakeOut.
        /// </summary>
        void Stop();
    }
}
