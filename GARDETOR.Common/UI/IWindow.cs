namespace GARDETOR.Common.UI
{
    /// <summary>
    /// A window that owns a dialog.
    /// </summary>
    public interface IWindow
    {
    }
}
