using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.FileSystem {
  /// <summary>
  /// Represents the dumped object of the type <see cref="IPath" />.
  /// The values the path marks with <see cref="IncludeInMemento" /> are plain stored values that the memento
  /// manager copies from the path; name, dataset format and parameters are copied here. Members that need a
  /// live path (UNC and local parts, parent directory, prepending) throw <see cref="NotSupportedException" />.
  /// </summary>
  public abstract class APathDump : AMemento, IPath {
    /// <summary>
    /// Creates an instance of the type <see cref="APathDump" />.
    /// </summary>
    /// <param name="toDump">The path to dump.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public APathDump(IPath toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) {
      DatasetFormat        = toDump.DatasetFormat;
      Name                 = toDump.Name;
      NameExtension        = toDump.NameExtension;
      NameWithoutExtension = toDump.NameWithoutExtension;

      // The separators and the parameters split off at each of them are copied into new lists, so later
      // changes to the path do not alter the dump.
      ParameterSeparators  = new List<string>(toDump.ParameterSeparators);
      ParametersDictionary = new Dictionary<string, List<string>>();
      foreach (var parameterSeparator in ParameterSeparators) {
        ParametersDictionary.Add(parameterSeparator, new List<string>(toDump.GetParameters(parameterSeparator)));
      }
    }

    /// <summary>
    /// Creates an instance of the type <see cref="APathDump" />.
    /// </summary>
    /// <param name="propertySetRepresentation">The propertyset representation.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public APathDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(propertySetRepresentation, metaInformationLookUpTable) {}

    /// <summary>
    /// Gets or sets the parameters split off the path, by parameter separator.
    /// </summary>
    [MementoDataToInclude(MementoDataToInclude.IncludeReason.AuxiliaryData)]
    public Dictionary<string, List<string>> ParametersDictionary {
      get;
      set;
    }

    #region IPath Members

    /// <see cref="IPath.IsUndefined" />
    public bool IsUndefined {
      get;
      set;
    }

    /// <see cref="IPath.IsDirectory" />
    public bool IsDirectory {
      get;
      set;
    }

    /// <see cref="IPath.IsFile" />
    public bool IsFile {
      get;
      set;
    }

    /// <see cref="IPath.IsEmpty" />
    public bool IsEmpty {
      get {
        return string.IsNullOrEmpty(RawPathCorrected);
      }
    }

    /// <see cref="IPath.IsExisting" />
    public bool IsExisting {
      // The value of the path when it was dumped; the file system is not asked again.
      get;
      set;
    }

    /// <see cref="IPath.IsVolumeExisting" />
    public bool IsVolumeExisting {
      get;
      set;
    }

    /// <see cref="IPath.RawPath" />
    public string RawPath {
      get;
      set;
    }

    /// <see cref="IPath.RawPathCorrected" />
    public string RawPathCorrected {
      get;
      set;
    }

    /// <see cref="IPath.IsValid" />
    public bool IsValid {
      get;
      set;
    }

    /// <see cref="IPath.IsValidAsciiPath" />
    public bool IsValidAsciiPath {
      get {
        return FileSystemHelper.IsStringValidAsciiPath(RawPathCorrected);
      }
    }

    /// <see cref="IPath.IsValidShortFilenamePath" />
    public bool IsValidShortFilenamePath {
      get {
        return FileSystemHelper.IsStringValidShortFilenamePath(RawPathCorrected);
      }
    }

    /// <see cref="IPath.Prepend(IDirectoryPath)" />
    public IPath Prepend(IDirectoryPath toPrepend) {
      // A dump stores path state only; building new paths needs a live path.
      throw new NotSupportedException();
    }

    /// <see cref="IPath.Prepend(string)" />
    public IPath Prepend(string toPrepend) {
      throw new NotSupportedException();
    }

    /// <see cref="IPath.ParentDirectoryPath" />
    public IDirectoryPath ParentDirectoryPath {
      get {
        throw new NotSupportedException();
      }
    }

    /// <see cref="IPath.Name" />
    public string Name {
      // Also implements IDataset.Name and, on directory paths, IWorkspaceInformation.Name.
      get;
      set;
    }

    /// <see cref="IPath.NameExtension" />
    public string NameExtension {
      get;
      set;
    }

    /// <see cref="IPath.NameWithoutExtension" />
    public string NameWithoutExtension {
      get;
      set;
    }

    /// <see cref="IPath.Uri" />
    public Uri Uri {
      get {
        // Null when no Uri can be built from the corrected path, as on the path itself.
        Uri uri;
        return Uri.TryCreate(RawPathCorrected, UriKind.Absolute, out uri) ? uri : null;
      }
    }

    /// <see cref="IPath.UncPath" />
    public string UncPath {
      // The UNC and local parts are resolved by a live path only.
      get {
        throw new NotSupportedException();
      }
    }

    /// <see cref="IPath.UncPathServerName" />
    public string UncPathServerName {
      get {
        throw new NotSupportedException();
      }
    }

    /// <see cref="IPath.UncPathShareName" />
    public string UncPathShareName {
      get {
        throw new NotSupportedException();
      }
    }

    /// <see cref="IPath.UncPathRemaining" />
    public string UncPathRemaining {
      get {
        throw new NotSupportedException();
      }
    }

    /// <see cref="IPath.LocalPath" />
    public string LocalPath {
      get {
        throw new NotSupportedException();
      }
    }

    /// <see cref="IPath.LocalPathVolumeLetter" />
    public string LocalPathVolumeLetter {
      get {
        throw new NotSupportedException();
      }
    }

    /// <see cref="IPath.LocalPathRemaining" />
    public string LocalPathRemaining {
      get {
        throw new NotSupportedException();
      }
    }

    /// <see cref="IPath.HasUncRepresentation" />
    public bool HasUncRepresentation {
      get;
      set;
    }

    /// <see cref="IPath.HasLocalRepresentation" />
    public bool HasLocalRepresentation {
      get;
      set;
    }

    /// <see cref="IPath.IsRelative" />
    public bool IsRelative {
      get;
      set;
    }

    /// <see cref="IPath.IsAbsolute" />
    public bool IsAbsolute {
      get;
      set;
    }

    /// <see cref="IPath.IsRoot" />
    public bool IsRoot {
      get;
      set;
    }

    /// <see cref="IPath.ParameterSeparators" />
    [MementoDataToInclude(MementoDataToInclude.IncludeReason.AuxiliaryData)]
    public List<string> ParameterSeparators {
      get;
      set;
    }

    /// <see cref="IPath.AddParameterSeparator(string)" />
    public void AddParameterSeparator(string parameterSeparator) {
      // Adding a separator means splitting the raw path again, which needs a live path.
      throw new NotSupportedException();
    }

    /// <see cref="IPath.GetParameters(string)" />
    public List<string> GetParameters(string parameterSeparator) {
      // A separator the path was not split at gives no parameters.
      if (ParametersDictionary != null && ParametersDictionary.ContainsKey(parameterSeparator)) {
        return ParametersDictionary[parameterSeparator];
      }

      return new List<string>();
    }

    #endregion

    #region IDataset Members

    /// <see cref="IDataset.DatasetFormat" />
    public DatasetFormat DatasetFormat {
      get;
      set;
    }

    /// <see cref="IDataset.Workspace" />
    public IWorkspace Workspace {
      // The workspace of a path is its parent directory, which a dump does not have.
      get {
        throw new NotSupportedException();
      }
    }

    /// <see cref="IDataset.EqualsDataSource(IDataset)" />
    public bool EqualsDataSource(IDataset dataset) {
      // As on the path itself, the data sources are equal when the objects are equal.
      return Equals(dataset);
    }

    #endregion

    #region IDisposable Members

    /// <see cref="IDisposable.Dispose()" />
    public void Dispose() {
      // A dump holds no resources, like the path it was made from.
    }

    #endregion
  }
}
