using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.FileSystem {
  /// <summary>
  /// Represents the dumped object of the type <see cref="IPath" />.
  /// </summary>
  internal class UndefinedPathDump : APathDump {
    /// <summary>
    /// Creates an instance of the type <see cref="UndefinedPathDump" />.
    /// </summary>
    /// <param name="toDump">The path to dump.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public UndefinedPathDump(IPath toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) {}

    /// <summary>
    /// Creates an instance of the type <see cref="UndefinedPathDump" />.
    /// </summary>
    /// <param name="propertySetRepresentation">The propertyset representation.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public UndefinedPathDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(propertySetRepresentation, metaInformationLookUpTable) {}
  }
}
