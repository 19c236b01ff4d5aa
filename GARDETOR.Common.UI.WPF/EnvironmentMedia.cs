using GARDETOR.Common.UI.Media;
using GARDETOR.Common.UI.Media.Camera;

namespace GARDETOR.Common.UI
{
    using Core = GARDETOR.Global.Core;

    /// <summary>
    /// Defines methods to retrieve environment information related to media devices.
    /// </summary>
    public class EnvironmentMedia : IEnvironmentMedia
    {
        /// <summary>
        /// Both managers are created lazily, and each setter can inject a replacement, for example
        /// in tests. Setting null makes the next get create a default instance again.
        /// </summary>
        ISoundManager _soundManager;
        ICameraManager _cameraManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentMedia"/> class.
        /// </summary>
        public EnvironmentMedia()
        {
        }

        /// <summary>
        /// Gets the sound manager.
        /// </summary>
        /// <value>The sound manager.</value>
        public ISoundManager SoundManager
        {
            get
            {
                if (_soundManager == null)
                {
                    _soundManager = new SoundManager();
                }
                return _soundManager;
            }
            set
            {
                _soundManager = value;
            }
        }

        /// <summary>
        /// Gets the camera manager.
        /// </summary>
        /// <value>The camera manager.</value>
        public ICameraManager CameraManager
        {
            get
            {
                if (_cameraManager == null)
                {
                    // The camera manager is tied to the global default basic frame, not to one
                    // passed in.
                    _cameraManager = new CameraManager(Core.BasicFrameDefault);
                }
                return _cameraManager;
            }
            set
            {
                _cameraManager = value;
            }
        }
    }
}
