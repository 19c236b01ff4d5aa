/*
 * Holds a directory path as memento data, built either from a live IDirectoryPath or from a
 * property set, with the capture done by the APathDump base constructors. Its workspace-style
 * values are plain settable properties. Every operation throws NotSupportedException, so the
 * object carries values but cannot act on the file system. MementoFactoryFileSystemPCL picks this
 * type when the originator is a directory path.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.FileSystem {
  /// <summary>
  /// Represents the dumped object of the type <see cref="IDirectoryPath" />.
  /// </summary>
  internal class DirectoryPathDump : APathDump, IDirectoryPath {
    /// <summary>
    /// Creates an instance of the type <see cref="DirectoryPathDump" />.
    /// </summary>
    /// <param name="toDump">The path to dump.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public DirectoryPathDump(IDirectoryPath toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) {}

    /// <summary>
    /// Creates an instance of the type <see cref="DirectoryPathDump" />.
    /// </summary>
    /// <param name="propertySetRepresentation">The propertyset representation.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public DirectoryPathDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(propertySetRepresentation, metaInformationLookUpTable) {}

    #region IWorkspace Members

    /// <summary>
    /// These are plain get/set auto-properties, and this class's constructors assign none of them.
    /// Any values come from the APathDump base or from callers.
    /// </summary>
    public IPropertySet ConnectionProperties {
      get;
      set;
    }

    public string Description {
      get;
      set;
    }

    public IPath Path {
      get;
      set;
    }

    public DatasetFormat SupportedDatasetFormats {
      get;
      set;
    }

    public WorkspaceCategory WorkspaceCategory {
      get;
      set;
    }

    /// <summary>
    /// Throws for any input. Deriving new paths needs the live IDirectoryPath, not its dump.
    /// </summary>
    public IDirectoryPath AppendDirectoryPath(string relativeDirectoryPath) {
      throw new NotSupportedException();
    }

    public IFilePath AppendFilePath(string relativeFilePath) {
      throw new NotSupportedException();
    }

    /// <summary>
    /// The dataset operations likewise throw whatever their arguments are.
    /// </summary>
    public void Delete(IDataset dataset) {
      throw new NotSupportedException();
    }

    public void Delete(string datasetName) {
      throw new NotSupportedException();
    }

    public bool Exists(string datasetName) {
      throw new NotSupportedException();
    }

    public IList<string> GetDatasetNames() {
      throw new NotSupportedException();
    }

    public IDataset Import(IDataset dataset) {
      throw new NotSupportedException();
    }

    public IDataset Import(IDataset dataset, string newDatasetName) {
      throw new NotSupportedException();
    }

    public void Import(IWorkspace workspace) {
      throw new NotSupportedException();
    }

    public IDataset Open(string datasetName) {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Throws before assigning the out parameter.
    /// </summary>
    public ValidateDatasetNameResult ValidateDatasetName(string datasetName, out string correctedDatasetName) {
      throw new NotSupportedException();
    }

    #endregion

    #region IPath Members

    /// <see cref="IDirectoryPath.Prepend(string)" />
    IDirectoryPath IDirectoryPath.Prepend(string toPrepend) {
      // Both Prepend overloads are explicit interface implementations, reachable only through an
      // IDirectoryPath reference, and both throw.
      throw new NotSupportedException();
    }

    /// <see cref="IDirectoryPath.Prepend(IDirectoryPath)" />
    IDirectoryPath IDirectoryPath.Prepend(IDirectoryPath toPrepend) {
      throw new NotSupportedException();
    }

    #endregion
  }
}
