using System;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.FileSystem {
  /// <summary>
  /// Represents the dumped object of the type <see cref="IFilePath" />
  /// </summary>
  internal class FilePathDump : APathDump, IFilePath {
    /// <summary>
    /// Instantiates an instance of the type <see cref="FilePathDump" />.
    /// </summary>
    /// <param name="toDump">The path to dump.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public FilePathDump(IFilePath toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) {}

    /// <summary>
    /// Instantiates an instance of the type <see cref="FilePathDump" />.
    /// </summary>
    /// <param name="propertySetRepresentation">The propertyset representation.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public FilePathDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(propertySetRepresentation, metaInformationLookUpTable) {}

    #region IFilePath Members

    /// <see cref="IFilePath.ChangeNameExtension(string)" />
    public IFilePath ChangeNameExtension(string newNameExtension) {
      // A dump stores path state only; ChangeNameExtension always throws.
      throw new NotSupportedException();
    }

    #endregion

    #region IPath Members

    /// <see cref="IFilePath.Prepend(string)" />
    IFilePath IFilePath.Prepend(string toPrepend) {
      // Explicit implementations, reachable only through an IFilePath reference, and always
      // throwing.
      throw new NotSupportedException();
    }

    /// <see cref="IFilePath.Prepend(IDirectoryPath)" />
    IFilePath IFilePath.Prepend(IDirectoryPath toPrepend) {
      throw new NotSupportedException();
    }

    #endregion
  }
}
