/*
 * Declares a dialog for picking a workspace to open, and exposes the selected one.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.UI.Data
{
  public interface IOpenWorkspaceBrowser : IWorkspaceBrowser, IDialog
  {
    IWorkspace SelectedWorkspace { get; }
  }
}
