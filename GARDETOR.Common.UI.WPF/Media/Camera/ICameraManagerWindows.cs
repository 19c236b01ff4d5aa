namespace GARDETOR.Common.UI.Media.Camera
{
    /// <summary>
    /// A camera manager on Microsoft Windows, showing the camera output in a Windows Forms control.
    /// </summary>
    public interface ICameraManagerWindows : ICameraManager
    {
    }
}
