/*
 * Wraps one DirectShow capture device together with the CameraControl the manager passes to each
 * of its cameras, exposing the device's name, its resolutions and a chosen capture size. Each
 * method that touches the control or lists resolutions re-invokes itself through the main-thread
 * dispatcher when called from another thread, so the real work runs on that thread. Choosing a new
 * size only sets a flag, and the control is reconfigured on the next Run.
 */
using System;
using System.Collections.Generic;

using Camera_NET;

using DirectShowLib;

namespace GARDETOR.Common.UI.Media.Camera
{
    using Core = GARDETOR.Global.Core;

    /// <summary>
    /// Defines a camera device.
    /// </summary>
    public class Camera : ICamera
    {
        /// <summary>
        /// The same control is given to every camera the manager lists, so Close, Run and Stop act
        /// on that shared control rather than on a per-device object.
        /// </summary>
        CameraControl _cameraControl;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Camera"/> class.
        /// </summary>
        /// <param name="cameraControl">The camera control.</param>
        /// <param name="cameraDevice">The camera device.</param>
        public Camera(CameraControl cameraControl, DsDevice cameraDevice)
        {
            if (cameraControl == null)
            {
                throw new ArgumentNullException("cameraControl");
            }
            if (cameraDevice == null)
            {
                throw new ArgumentNullException("cameraDevice");
            }

            _cameraControl = cameraControl;
            _cameraDevice = cameraDevice;
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Gets the name of the camera.
        /// </summary>
        /// <value>The name of the camera.</value>
        public string Name
        {
            get
            {
                return _cameraDevice.Name;
            }
        }

        /// <summary>
        /// Null until first read, then filled once and kept, so later changes to the device's
        /// resolutions are not read again.
        /// </summary>
        IList<ICaptureSize> _availableCaptureSizes;
        /// <summary>
        /// Gets the available capture sizes.
        /// </summary>
        /// <value>The available capture sizes.</value>
        public IList<ICaptureSize> AvailableCaptureSizes
        {
            get
            {
                if (_availableCaptureSizes == null)
                {
                    InitializeAvailableCaptureSizes();
                }
                return _availableCaptureSizes;
            }
        }

        void InitializeAvailableCaptureSizes()
        {
            // Invoke blocks until the re-entered call finishes on the main thread, so the getter
            // still sees the list filled; the return keeps the body from running a second time off
            // that thread.
            if (!Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new InitializeAvailableCaptureSizesDelegate(InitializeAvailableCaptureSizes));

                return;
            }

            _availableCaptureSizes = new List<ICaptureSize>();
            foreach (Resolution resolution in Camera_NET.Camera.GetResolutionList(_cameraDevice.Mon))
            {
                _availableCaptureSizes.Add(new CaptureSize(resolution));
            }
        }

        /// <summary>
        /// Gets or sets the capture size.
        /// </summary>
        /// <value>The capture size.</value>
        public ICaptureSize CaptureSize
        {
            get
            {
                return _captureSize;
            }
            set
            {
                // This compares references, so a distinct instance of equal size still counts as a
                // change.
                if (_captureSize == value)
                {
                    return;
                }
                _captureSize = value as CaptureSize;
                // Only records the change; the device is reopened at the new resolution on the
                // next Run.
                _captureSizeChanged = true;
            }
        }

        internal DsDevice _cameraDevice;
        internal CaptureSize _captureSize;
        bool _captureSizeChanged;

        internal void Close()
        {
            if (!Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new CloseDelegate(Close));

                return;
            }

            _cameraControl.CloseCamera();
        }

        internal void Run()
        {
            if (!Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new RunDelegate(Run));

                return;
            }

            // SetCamera opens the device at the chosen resolution, which is needed on the first
            // run or after a size change, so a capture size must be set before the first Run;
            // otherwise the existing graph simply runs again.
            if (!_cameraControl.CameraCreated || _captureSizeChanged)
            {
                _cameraControl.SetCamera(_cameraDevice.Mon, _captureSize.GetResolutionType());
            }

            _cameraControl.RunGraph();
        }

        internal void Stop()
        {
            if (!Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new StopDelegate(Stop));

                return;
            }

            _cameraControl.StopGraph();
        }

        /// <summary>
        /// These parameterless delegates let each method hand itself to the dispatcher's Invoke.
        /// </summary>
        delegate void CloseDelegate();

        delegate void InitializeAvailableCaptureSizesDelegate();

        delegate void RunDelegate();

        delegate void StopDelegate();
    }
}
