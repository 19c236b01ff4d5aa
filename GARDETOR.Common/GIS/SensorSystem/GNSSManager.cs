using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.SensorSystem
{
    /// <summary>
    /// Delegate calls when the correction type changed.
    /// </summary>
    /// <param name="newCorrectionType">The new correction type.</param>
    /// <param name="previousCorrectionType">The previous correction type.</param>
    public delegate void GNSSManagerCorrectionTypeChanged(GNSSCorrectionType newCorrectionType, GNSSCorrectionType previousCorrectionType);

    /// <summary>
    /// Delegate calls when the device connection is lost.
    /// </summary>
    /// <param name="device">The device.</param>
    public delegate void GNSSManagerDeviceConnectionLost(IDeviceConnectionGNSS device);

    /// <summary>
    /// Delegate calls when a position was measured during the continuous measurement.
    /// </summary>
    /// <param name="gnssPosition">The measured position.</param>
    public delegate void GNSSManagerMeasurementContinuousPosition(IPoint gnssPosition);

    /// <summary>
    /// Handler is called when the measurement state has changed.
    /// </summary>
    /// <param name="state">The measurement state.</param>
    public delegate void GNSSManagerMeasurementStateChanged(GNSSMeasurementState state);

    /// <summary>
    /// Delegate calls when the PDOP quality changed.
    /// </summary>
    /// <param name="newPDOPQuality">The new PDOP quality.</param>
    /// <param name="previousPDOPQuality">The previous PDOP quality.</param>
    public delegate void GNSSManagerPDOPQualityChanged(GNSSPDOPQuality newPDOPQuality, GNSSPDOPQuality previousPDOPQuality);
}
