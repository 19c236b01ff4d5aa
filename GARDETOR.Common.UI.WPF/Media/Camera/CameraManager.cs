using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Camera_NET;

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.UI.Media.Camera
{
    using Core = GARDETOR.Global.Core;

    /// <summary>
    /// Provides an implementation of <see cref="ICameraManagerWindows"/>.
    /// </summary>
    class CameraManager : ICameraManagerWindows, IBasic
    {
        IBasicFrame _basicFrame;
        /// <summary>
        /// Gets or sets the basic frame.
        /// </summary>
        /// <value>The basic frame.</value>
        public IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                {
                    _basicFrame = Core.BasicFrameFactory.Create();
                }
                return _basicFrame;
            }
            set
            {
                BasicFrame.UpdateClass(value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraManager"/> class.
        /// </summary>
        /// <param name="basicFrame">The basic frame.</param>
        public CameraManager(IBasicFrame basicFrame)
        {
            BasicFrame = basicFrame;

            InitializeCameraControl();
        }

        void InitializeCameraControl()
        {
            if (!Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new InitializeCameraControlDelegate(InitializeCameraControl));

                return;
            }

            // The control is created on the main thread because it is a Windows Forms control.
            _cameraControl = new CameraControl();

            if (GARDETOR.Common.Core.DebugMode.IsDebugMode)
            {
                // A stale log from an earlier run is deleted first so the DirectShow log holds
                // only this session.
                var logFilePath = DebugMode.DebugDirectory.AppendFilePath("Camera_NET_debug.log");
                if (logFilePath.IsExisting)
                {
                    Core.FileSystem.FileSystemManager.DeleteFile(logFilePath, false);
                }
                _cameraControl.DirectShowLogFilepath = logFilePath.ToString();
            }

            // The camera list is taken once at construction; devices attached later do not appear.
            AvailableCameras = GetAvailableCameras();
        }

        IList<ICamera> GetAvailableCameras()
        {
            var cameraChoice = new CameraChoice();

            cameraChoice.UpdateDeviceList();

            var result = new List<ICamera>();
            foreach (var camera in cameraChoice.Devices)
            {
                result.Add(new Camera(_cameraControl, camera));
            }

            return result;
        }

        /// <summary>
        /// Gets the user control, which provides visual feedback for the camera output.
        /// </summary>
        /// <value>The user control, which provides visual feedback for the camera output.</value>
        public UserControl CameraControl
        {
            get
            {
                return _cameraControl;
            }
        }

        CameraControl _cameraControl;

        /// <summary>
        /// Gets the available cameras.
        /// </summary>
        /// <value>The available cameras.</value>
        public IList<ICamera> AvailableCameras
        {
            get;
            private set;
        }

        Camera _activeCamera;
        /// <summary>
        /// Gets or sets the active camera.
        /// </summary>
        /// <value>The active camera.</value>
        public ICamera ActiveCamera
        {
            get
            {
                return _activeCamera;
            }
            set
            {
                // Re-selecting the current camera does nothing. Otherwise the previous camera is
                // closed before the switch, and subscribers are always notified.
                if ((_activeCamera != null) && (_activeCamera == value))
                {
                    return;
                }

                if (_activeCamera != null)
                {
                    _activeCamera.Close();
                }

                // A value that is not a Camera becomes null, which deactivates the camera without
                // closing anything else.
                _activeCamera = value as Camera;

                if (ActiveCameraChanged != null)
                {
                    ActiveCameraChanged(this, _activeCamera);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether a camera is active.
        /// </summary>
        /// <value><c>true</c> if a camera is active; otherwise, <c>false</c>.</value>
        public bool IsCameraActive
        {
            get
            {
                return (ActiveCamera != null);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is capturing.
        /// </summary>
        /// <value><c>true</c> if this instance is capturing; otherwise, <c>false</c>.</value>
        public bool IsCapturing
        {
            get;
            set;
        }

        /// <summary>
        /// Occurs after <see cref="IsCapturing"/> has been changed.
        /// </summary>
        public event CameraManagerIsCapturingChanged IsCapturingChanged;
        /// <summary>
        /// Occurs after <see cref="ActiveCamera"/> has been changed.
        /// </summary>
        public event CameraManagerActiveCameraChanged ActiveCameraChanged;

        /// <summary>
        /// Starts capturing from the <see cref="ActiveCamera"/>.
        /// </summary>
        /// <returns><c>true</c> if the operation was successful; otherwise, <c>false</c>.</returns>
        public bool StartCapturing()
        {
            // Returns false when already capturing or no camera is active. A failing Run is
            // reported to the exception handler and leaves IsCapturing false.
            if (IsCapturing || (_activeCamera == null))
            {
                return false;
            }

            try
            {
                _activeCamera.Run();
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);

                return false;
            }
            IsCapturing = true;

            if (IsCapturingChanged != null)
            {
                IsCapturingChanged(this, true);
            }

            return true;
        }

        /// <summary>
        /// Stops capturing from the <see cref="ActiveCamera"/>.
        /// </summary>
        public void StopCapturing()
        {
            if (!IsCapturing)
            {
                return;
            }

            // _activeCamera may have been cleared meanwhile. Switching ActiveCamera does not reset
            // IsCapturing.
            if (_activeCamera != null)
            {
                _activeCamera.Stop();
            }
            IsCapturing = false;

            if (IsCapturingChanged != null)
            {
                IsCapturingChanged(this, false);
            }
        }

        delegate IImage GetSnapshotDelegate();

        /// <summary>
        /// Gets the snapshot.
        /// </summary>
        /// <returns></returns>
        public IImage GetSnapshot()
        {
            if (!Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                // Re-dispatched to the main thread because the snapshot reads the Windows Forms
                // control.
                return Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new GetSnapshotDelegate(GetSnapshot)) as IImage;
            }

            if (!IsCapturing)
            {
                return null;
            }
            // SnapshotOutputImage returns the displayed output image, while GetSnapshotSource
            // below returns the unscaled source frame.
            return Core.Media.ImageFactory.Create(_cameraControl.SnapshotOutputImage());
        }

        /// <summary>
        /// Gets the snapshot source.
        /// </summary>
        /// <returns></returns>
        public IImage GetSnapshotSource()
        {
            if (!Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                return Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new GetSnapshotDelegate(GetSnapshotSource)) as IImage;
            }

            if (!IsCapturing)
            {
                return null;
            }
            return Core.Media.ImageFactory.Create(_cameraControl.SnapshotSourceImage());
        }

        delegate void InitializeCameraControlDelegate();

        /// <summary>
        /// Sets the maximum capture size.
        /// </summary>
        /// <param name="camera">The camera.</param>
        public void SetMaximumCaptureSize(ICamera camera)
        {
            // The largest size is chosen by CompareTo, width first and then height: 1280x720 beats
            // 1024x768. An empty list throws on index 0.
            CaptureSize maximumCaptureSize = camera.AvailableCaptureSizes[0] as CaptureSize;
            foreach (CaptureSize captureSize in camera.AvailableCaptureSizes)
            {
                if (maximumCaptureSize.CompareTo(captureSize) < 0)
                {
                    maximumCaptureSize = captureSize;
                }
            }
            camera.CaptureSize = maximumCaptureSize;
        }
    }
}
