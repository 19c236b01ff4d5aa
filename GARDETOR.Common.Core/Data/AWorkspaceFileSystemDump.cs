/*
 * Adds the file-system workspace type to the workspace snapshot, passing both construction paths,
 * copy from a live IWorkspaceFileSystem or restore from a property set, straight to
 * AWorkspaceDump.
 */
namespace GARDETOR.Common.Core.Data
{
	public abstract class AWorkspaceFileSystemDump : AWorkspaceDump, IWorkspaceFileSystem
	{
		public AWorkspaceFileSystemDump( IWorkspaceFileSystem toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
			: base( toDump, metaInformationLookUpTable )
		{
		}

		public AWorkspaceFileSystemDump( IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
			: base( propertySetRepresentation, metaInformationLookUpTable )
		{
		}

		public WorkspaceTypeFileSystem WorkspaceTypeFileSystem { get; set; }
	}
}
