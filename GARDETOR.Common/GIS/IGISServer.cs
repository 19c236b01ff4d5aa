using System.Collections;

using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.GIS
{
    /// <summary>
    /// Interface representing a GIS server.
    /// </summary>
    public interface IGISServer
    {
        #region Properties

        /// <summary>
        /// Gets the security manager.
        /// </summary>
        ISecurityManager SecurityManager { get; }

        /// <summary>
        /// Gets the information of the background workspaces.
        /// </summary>
        IList WorkspaceInformationBackground { get; }

        /// <summary>
        /// Gets the information of the editable workspaces.
        /// </summary>
        IList WorkspaceInformationEditable { get; }

        #endregion Properties
    }
}
