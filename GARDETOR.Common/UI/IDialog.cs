/*
 * Declares a titled dialog whose ShowDialog, with or without an owner window, returns a
 * DialogResultGI.
 */
namespace GARDETOR.Common.UI
{
  public interface IDialog
  {
    string Title { get; set; }

    DialogResultGI ShowDialog();
    DialogResultGI ShowDialog(IWindow owner);
  }
}
