using System;

namespace GARDETOR.Common.Core.Data {
  /// <summary>
  /// Represents the dumped object of the type <see cref="IObservableClass" />.
  /// </summary>
  public abstract class AObservableClassDump : AMemento, IObservableClass {
    /// <summary>
    /// Creates an instance of the type <see cref="AObservableClassDump" />.
    /// </summary>
    public AObservableClassDump() {}

    /// <summary>
    /// Creates an instance of the type <see cref="AObservableClassDump" />.
    /// </summary>
    /// <param name="toDump">The <see cref="IObservableClass" /> to dump.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public AObservableClassDump(IObservableClass toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) {}

    /// <summary>
    /// Creates an instance of the type <see cref="AObservableClassDump" />.
    /// </summary>
    /// <param name="propertySetRepresentation">The propertyset representation.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    public AObservableClassDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(propertySetRepresentation, metaInformationLookUpTable) {}

    /// <summary>
    /// Creates an instance of the type <see cref="AObservableClassDump" />.
    /// </summary>
    /// <param name="propertySet">The propertyset.</param>
    /// <param name="metaInformationLookUpTable">The metainformation lookup table.</param>
    /// <param name="dumpMode">The dump mode.</param>
    public AObservableClassDump(IPropertySet propertySet, IMementoMetaInformationLookUpTable metaInformationLookUpTable, bool dumpMode) : base(propertySet, metaInformationLookUpTable, dumpMode) {}

    /// <see cref="IObservableClass.BulkModeActive" />
    public bool BulkModeActive {
      // Stored values only; bulk mode cannot be started or stopped on a dump and Changed is never
      // raised.
      get;
      set;
    }

    /// <see cref="IObservableClass.Childs" />
    public System.Collections.Generic.IList<IObservableClass> Childs {
      get;
      set;
    }

    /// <see cref="IObservableClass.BulkModeStart()" />
    public void BulkModeStart() {
      // Bulk mode calls always throw on a dump.
      throw new NotSupportedException();
    }

    /// <see cref="IObservableClass.BulkModeStop()" />
    public void BulkModeStop() {
      throw new NotSupportedException();
    }

    /// <see cref="IObservableClass.Changed" />
    public event IObservableClassChanged Changed;
  }
}
