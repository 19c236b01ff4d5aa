using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.UI.Data
{
    /// <summary>
    /// A dialog window showing a workspace browser to a user.
    /// </summary>
    public abstract class AWorkspaceBrowser : ADialog, IWorkspaceBrowser
    {
        #region Properties

        /// <summary>
        /// Location the browser starts in; null when not set.
        /// </summary>
        public IPath InitialWorkspacePath { get; set; }

        #endregion
    }
}
