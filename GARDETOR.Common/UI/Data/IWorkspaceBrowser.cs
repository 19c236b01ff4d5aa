/*
 * Declares the base browse dialog, which carries an initial workspace path.
 */
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.UI.Data
{
  public interface IWorkspaceBrowser : IDialog
  {
    IPath InitialWorkspacePath { get; set; }
  }
}
