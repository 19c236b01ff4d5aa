/*
 * Internal concrete snapshot of a dataset-nested workspace that adds nothing to its base and
 * forwards both the copy and the restore constructor to ADatasetNestedWorkspaceDump.
 */
namespace GARDETOR.Common.Core.Data
{
	internal class DatasetNestedWorkspaceDump : ADatasetNestedWorkspaceDump
	{
		public DatasetNestedWorkspaceDump( IDatasetNestedWorkspace toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable ) : base( toDump, metaInformationLookUpTable )
		{
		}

		public DatasetNestedWorkspaceDump( IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable ) : base( propertySetRepresentation, metaInformationLookUpTable )
		{
		}
	}
}
