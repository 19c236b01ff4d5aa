/*
 * Builds a workspace file-system dump from either a live workspace or a property set, passing both
 * to the base class with the meta-information table.
 */
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Data
{
    internal class WorkspaceFileSystemDump : AWorkspaceFileSystemDump
    {
        /// <summary>
        /// The workspace is cast to IWorkspaceFileSystem, so one that does not implement it throws
        /// InvalidCastException.
        /// </summary>
        public WorkspaceFileSystemDump(IWorkspace toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base((IWorkspaceFileSystem)toDump, metaInformationLookUpTable)
        {

        }

        public WorkspaceFileSystemDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(propertySetRepresentation, metaInformationLookUpTable)
        {

        }
    }
}
