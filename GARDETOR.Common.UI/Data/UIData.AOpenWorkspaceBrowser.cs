using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.UI.Data
{
    /// <summary>
    /// A dialog window showing an open workspace browser to a user.
    /// </summary>
    public abstract class AOpenWorkspaceBrowser : AWorkspaceBrowser, IOpenWorkspaceBrowser
    {
        #region Properties

        /// <summary>
        /// Supplied by the derived dialog from the user's choice.
        /// </summary>
        public abstract IWorkspace SelectedWorkspace { get; }

        #endregion
    }
}
