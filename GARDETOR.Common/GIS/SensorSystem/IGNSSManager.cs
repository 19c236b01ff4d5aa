using GARDETOR.Common.Core.Security;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.GIS.Geometry;
using System;

namespace GARDETOR.Common.GIS.SensorSystem
{
    /// <summary>
    /// Delegate is called when a position was measured during the continuous measurement.
    /// </summary>
    /// <param name="gnssPosition">The measured position.</param>
    public delegate void DeviceConnectionGNSSPositionChanged(IPoint gnssPosition);

    /// <summary>
    /// Enumeration of the values describing the different types of satellite based corrections.
    /// </summary>
    public enum GNSSCorrectionType
    {
        /// <summary>
        /// The correction type is undefined due to a undefined or illegal indicator in a lag time value field in the NMEA0183 message.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// The position is based on just GNSS observations and not deferentially corrected.
        /// </summary>
        None = 1,

        /// <summary>
        /// The position is computed using some differential means.
        /// </summary>
        DGNSS = 2,

        /// <summary>
        /// The position is computed using RTK, Float RTK, or some other pseudo-range solution improved using carrier phase measurements.
        /// </summary>
        RTK = 4
    }

    /// <summary>
    /// Enumeration of the gnss measurement states.
    /// </summary>
    public enum GNSSMeasurementState
    {
        /// <summary>
        /// The measurement state is inactive.
        /// </summary>
        Inactive,

        /// <summary>
        /// A single measurement is executed.
        /// </summary>
        Single,

        /// <summary>
        /// A continuous measurement is executed.
        /// </summary>
        Continuous
    }

    /// <summary>
    /// Enumeration of the propability dilusion of precision (PDOP) quality of the Global Navigation Satellite System (GNSS).
    /// </summary>
    public enum GNSSPDOPQuality
    {
        /// <summary>
        /// The PDOP quality is undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// The PDOP quality is bad.
        /// </summary>
        Bad = 1,

        /// <summary>
        /// The PDOP quality is medium.
        /// </summary>
        Medium = 2,

        /// <summary>
        /// The PDOP quality is good.
        /// </summary>
        Good = 3
    }

    /// <summary>
    /// Handler is called when the valid fix flag changes.
    /// </summary>
    /// <param name="validFix">The new status of the valid fix flag.</param>
    public delegate void ValidFixChanged(Boolean validFix);

    /// <summary>
    /// Manages the measurement with a Global Navigation Satellite System (GNSS) device.
    /// </summary>
    public interface IGNSSManager : IDeviceConnectionGNSS, ISecurityAccessControllable
    {
        /// <summary>
        /// Gets the current position.
        /// </summary>
        IPoint CurrentGNSSPosition { get; }

        /// <summary>
        /// Gets the current measurement state.
        /// </summary>
        GNSSMeasurementState MeasurementState { get; }

        /// <summary>
        /// Cancels the running measurement.
        /// </summary>
        void MeasurementCancel();

        /// <summary>
        /// Starts the continuous measurement.
        /// </summary>
        void MeasurementContinuousStart();

        /// <summary>
        /// Stops the continuous measurement.
        /// </summary>
        void MeasurementContinuousStop();

        /// <summary>
        /// Starts a single measurement.
        /// </summary>
        /// <returns>The measurement task.</returns>
        IGNSSMeasurementTask MeasurementStart();

        /// <summary>
        /// Gets the current correction type.
        /// </summary>
        GNSSCorrectionType CorrectionType { get; }

        /// <summary>
        /// Gets the current PDOP quality.
        /// </summary>
        GNSSPDOPQuality PDOPQuality { get; }

        /// <summary>
        /// Gets a flag indicating if the current fix is valid.
        /// </summary>
        bool ValidFix { get; }

        /// <summary>
        /// Called when the correction type changed.
        /// </summary>
        event GNSSManagerCorrectionTypeChanged CorrectionTypeChanged;

        /// <summary>
        /// Called when the device connection is lost.
        /// </summary>
        event GNSSManagerDeviceConnectionLost DeviceConnectionLost;

        /// <summary>
        /// Called when a position was measured during the continuous measurement.
        /// </summary>
        event GNSSManagerMeasurementContinuousPosition MeasurementContinuousPosition;

        /// <summary>
        /// Called when the valid fix flag changed.
        /// </summary>
        event ValidFixChanged OnValidFixChanged;

        /// <summary>
        /// Called when the PDOP quality changed.
        /// </summary>
        event GNSSManagerPDOPQualityChanged PDOPQualityChanged;

        /// <summary>
        /// Called when the measurement state changed.
        /// </summary>
        event GNSSManagerMeasurementStateChanged MeasurementStateChanged;

        /// <summary>
        /// Called when the measurement sends a message.
        /// </summary>
        event TaskMessage MeasurementMessage;

        /// <summary>
        /// Called when the measurement has finished.
        /// </summary>
        event TaskFinished MeasurementFinished;

        /// <summary>
        /// Called when the measurement has started.
        /// </summary>
        event TaskStarted MeasurementStarted;
    }
}
