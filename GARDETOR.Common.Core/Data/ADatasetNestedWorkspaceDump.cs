namespace GARDETOR.Common.Core.Data {
  /// <summary>
  /// Represents the dumped object of the type <see cref="IDatasetNestedWorkspace" />.
  /// </summary>
  public abstract class ADatasetNestedWorkspaceDump : AWorkspaceDump, IDatasetNestedWorkspace {
    /// <summary>
    /// Creates an instance of the type <see cref="ADatasetNestedWorkspaceDump" />.
    /// </summary>
    /// <param name="toDump">The <see cref="IDatasetNestedWorkspace" /> to dump.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public ADatasetNestedWorkspaceDump(IDatasetNestedWorkspace toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) {
      // The nested workspace is stored as its own memento, so toDump.Workspace must implement
      // IMementoOriginator or the cast yields null and this line throws.
      DatasetFormat = toDump.DatasetFormat;
      // Cast to IDataset selects the dataset Name rather than the workspace name.
      Name          = ((IDataset) toDump).Name;
      Workspace     = (IWorkspace) (toDump.Workspace as IMementoOriginator).CreateMemento(MetaInformationLookUpTable);
    }

    /// <summary>
    /// Creates an instance of the type <see cref="ADatasetNestedWorkspaceDump" />.
    /// </summary>
    /// <param name="propertySetRepresentation">The propertyset representation.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public ADatasetNestedWorkspaceDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(propertySetRepresentation, metaInformationLookUpTable) {}

    #region IDataset Members

    /// <see cref="IDataset.DatasetFormat" />
    public DatasetFormat DatasetFormat {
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
      get;
      set;
    }

    /// <see cref="IDataset.EqualsDataSource(IDataset)" />
    public bool EqualsDataSource(IDataset dataset) {
      throw new System.NotImplementedException();
    }

    #endregion
  }
}
