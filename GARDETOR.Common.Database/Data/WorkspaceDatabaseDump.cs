using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.Data
{
    /// <summary>
    /// Represents a serializable dump image of the IWorkspaceDatabase interface implementations.
    /// </summary>
    internal class WorkspaceDatabaseDump : AWorkspaceDatabaseDump
    {
        #region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
        public WorkspaceDatabaseDump(IWorkspace toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base((IWorkspaceDatabase)toDump, metaInformationLookUpTable)
        {
        }

        /// <summary>
        /// Factory constructor
        /// </summary>
        public WorkspaceDatabaseDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(propertySetRepresentation, metaInformationLookUpTable)
        {
        }
        #endregion //Construction
    }
}
