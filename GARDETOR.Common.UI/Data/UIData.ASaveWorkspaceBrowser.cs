using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.UI.Data
{
    /// <summary>
    /// A dialog window showing an save workspace browser to a user.
    /// </summary>
    public abstract class ASaveWorkspaceBrowser : AWorkspaceBrowser, ISaveWorkspaceBrowser
    {
        #region Properties

        /// <summary>
        /// Supplied by the derived dialog from the user's choice.
        /// </summary>
        public abstract IWorkspace SelectedWorkspace { get; }

        #endregion
    }
}
