/*
 * Exposes a replaceable sound manager and the read-only camera manager.
 */
namespace GARDETOR.Common.UI
{
  public interface IEnvironmentMedia
  {
    Media.ISoundManager      SoundManager { get; set; }
    Media.Camera.ICameraManager CameraManager { get; }
  }
}
