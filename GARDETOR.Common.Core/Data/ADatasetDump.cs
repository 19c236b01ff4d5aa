using System;

namespace GARDETOR.Common.Core.Data {
  /// <summary>
  /// Represents the dumped object of the type <see cref="IDataset" />.
  /// </summary>
  public abstract class ADatasetDump : AMemento, IDataset {
    /// <summary>
    /// Creates an instance of the type <see cref="ADatasetDump" />.
    /// </summary>
    /// <param name="toDump">The IDataset to dump.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public ADatasetDump(IDataset toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) {}

    /// <summary>
    /// Creates an instance of the type <see cref="ADatasetDump" />.
    /// </summary>
    /// <param name="propertySetRepresentation">The propertyset representation.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public ADatasetDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(propertySetRepresentation, metaInformationLookUpTable) {}

    /// <see cref="IDataset.DatasetFormat" />
    public DatasetFormat DatasetFormat {
      // Stored values restored from the memento; the remaining members always throw.
      get;
      set;
    }

    /// <see cref="IDataset.Name" />
    public string Name {
      get;
      set;
    }

    /// <see cref="IDataset.Workspace" />
    public IWorkspace Workspace {
      // A dump has no live workspace, so reading Workspace always throws.
      get {
        throw new NotSupportedException();
      }
    }

    /// <see cref="IDataset.Dispose()" />
    public void Dispose() {
      // Note that Dispose throws, so a dump must not be placed in a using block.
      throw new NotSupportedException();
    }

    /// <see cref="IDataset.EqualsDataSource(IDataset)" />
    public bool EqualsDataSource(IDataset dataset) {
      throw new NotImplementedException();
    }
  }
}
