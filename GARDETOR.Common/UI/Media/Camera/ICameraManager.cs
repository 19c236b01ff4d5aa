/*
 * Declares camera handling. The manager lists the available cameras, holds the active one, starts
 * and stops capturing, and takes snapshots. It raises events when the capture state or the active
 * camera changes. Each camera offers its list of capture sizes and a chosen size.
 */
using System;
using System.Collections.Generic;

using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.UI.Media.Camera
{
  public delegate void CameraManagerIsCapturingChanged(ICameraManager cameraManager, bool captureState);
  public delegate void CameraManagerActiveCameraChanged(ICameraManager cameraManager, ICamera camera);

  public interface ICamera
  {
    IList<ICaptureSize> AvailableCaptureSizes { get; }
    ICaptureSize CaptureSize { get; set; }
    string Name { get; }

    void Dispose();
  }

  public interface ICameraManager
  {
    IList<ICamera> AvailableCameras { get; }
    ICamera ActiveCamera { get; set; }
    bool IsCameraActive { get; }
    bool IsCapturing { get; }

    /// <summary>
    /// StartCapturing reports through its bool whether capturing began; StopCapturing returns
    /// nothing.
    /// </summary>
    bool StartCapturing();
    void StopCapturing();

    /// <summary>
    /// Uses the highest possible resolution of the camera for capturing
    /// </summary>
    void SetMaximumCaptureSize(ICamera camera);

    IImage GetSnapshot();

    IImage GetSnapshotSource();

    event CameraManagerIsCapturingChanged IsCapturingChanged;
    event CameraManagerActiveCameraChanged ActiveCameraChanged;
  }

  /// <summary>
  /// Capture sizes are comparable, so a list of them can be sorted, and equatable, so a chosen size
  /// can be matched against the available ones.
  /// </summary>
  public interface ICaptureSize : IComparable<ICaptureSize>, IEquatable<ICaptureSize>
  {
    int Width { get; }
    int Height { get; }
    string DisplayName { get; }
  }
}
