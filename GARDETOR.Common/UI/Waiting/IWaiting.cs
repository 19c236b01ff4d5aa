/*
 * Declares a wait display with a title and a message that can be shown, closed and cancelled. It
 * raises events on cancel and on close.
 */
namespace GARDETOR.Common.UI.Waiting
{
  public delegate void CancelDelegate();
  public delegate void CloseDelegate();

  public interface IWaiting : GARDETOR.Common.Core.IBasic
  {
    bool Canceled { get; }
    bool CancelWithRequest { get; set; }
    event CancelDelegate OnCanceled;
    event CloseDelegate  OnClosed;
    string Title { get; set; }
    string Message { get; set; }
    
    void Show();

    void Close();
  }
}
