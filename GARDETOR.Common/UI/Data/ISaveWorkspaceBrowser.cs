/*
 * Declares a dialog for choosing the workspace to save into, and exposes the selected one.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.UI.Data
{
  public interface ISaveWorkspaceBrowser : IWorkspaceBrowser, IDialog
  {
    IWorkspace SelectedWorkspace { get; }
  }
}
