using GARDETOR.Common.Core.Data;
using GARDETOR.Common.UI.Media.Camera;

namespace GARDETOR.Common.GIS.Media
{
    /// <summary>
    /// Configuration inferface for media settings. Note that the media settings must be serializable.
    /// </summary>
    public interface IConfigurationMedia : IObservableClass
    {
        #region Properties

        /// <summary>
        /// String parameter for the active camera name.
        /// </summary>
        string ActiveCameraName { get; set; }

        /// <summary>
        /// Camera capture size parameter.
        /// </summary>
        ICaptureSize ActiveCameraCaptureSize { get; set; }

        /// <summary>
        /// True if a Sound has to be played on measurment finished, else false.
        /// </summary>
        bool PlaySoundOnGNSSMeasurementFinished { get; set; }

        /// <summary>
        /// True if a Sound has to be played if the GNNS signal is validated else false.
        /// </summary>
        bool PlaySoundOnGNSSQualityChanged { get; set; }

        /// <summary>
        /// True if a sound has to be played on successful snapping, else false.
        /// </summary>
        bool PlaySoundOnSnappingSuccessfull { get; set; }

        #endregion
    }
}
