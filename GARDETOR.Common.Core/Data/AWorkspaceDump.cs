/*
 * Snapshot of a workspace that implements IWorkspace on top of AMemento. The dump constructor
 * copies the live workspace through the base and then copies its dataset name list; the other
 * constructor restores state from a property-set representation. Exists and GetDatasetNames answer
 * from the stored DatasetNames, Dispose does nothing, and the remaining operations, including
 * delete, import, open and name validation, throw NotSupportedException.
 */
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Data
{
	public abstract class AWorkspaceDump : AMemento, IWorkspace
	{
		public AWorkspaceDump( IWorkspace toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
			: base( toDump, metaInformationLookUpTable )
		{
			// The new List copies the names, so later changes in the live workspace do not alter
			// the snapshot; this runs after the base constructor's MementoManager copy.
			DatasetNames = new System.Collections.Generic.List<string>( toDump.GetDatasetNames() );
		}

		public AWorkspaceDump( IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable )
			: base( propertySetRepresentation, metaInformationLookUpTable )
		{
		}

		/// <summary>
		/// The restore constructor does not set this list itself; it gets its value only from the
		/// memento content.
		/// </summary>
		[MementoDataToInclude( MementoDataToInclude.IncludeReason.IndexerRepresentation )]
		public System.Collections.Generic.IList<string> DatasetNames { get; set; }

		public IPropertySet ConnectionProperties { get; set; }

		public string Description { get; set; }

		public string Name { get; set; }

		public IPath Path { get; set; }

		public DatasetFormat SupportedDatasetFormats { get; set; }

		public WorkspaceCategory WorkspaceCategory { get; set; }

		public void Delete( IDataset dataset )
		{
			throw new System.NotSupportedException();
		}

		public void Delete( string datasetName )
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// A snapshot holds nothing to release.
		/// </summary>
		public void Dispose()
		{
		}

		public bool Exists( string datasetName )
		{
			// Answers from the snapshot list only; the original workspace is not consulted.
			return DatasetNames.Contains( datasetName );
		}

		public System.Collections.Generic.IList<string> GetDatasetNames()
		{
			// Returns the stored list itself, so a caller that modifies it changes the snapshot.
			return DatasetNames;
		}

		public IDataset Import( IDataset dataset )
		{
			throw new System.NotSupportedException();
		}

		public IDataset Import( IDataset dataset, string newDatasetName )
		{
			throw new System.NotSupportedException();
		}

		public void Import( IWorkspace workspace )
		{
			throw new System.NotSupportedException();
		}

		public IDataset Open( string datasetName )
		{
			throw new System.NotSupportedException();
		}

		public ValidateDatasetNameResult ValidateDatasetName( string datasetName, out string correctedDatasetName )
		{
			throw new System.NotSupportedException();
		}
	}
}
