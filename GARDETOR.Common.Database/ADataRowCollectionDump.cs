/*
 * Holds a snapshot of a row collection as a memento, built either from a live collection or from a
 * property set. It carries only the row count. Reading rows by index, finding by key and
 * enumerating all throw NotSupportedException. Code handed a snapshot instead of a live collection
 * can therefore rely on Count alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database
{
    public abstract class ADataRowCollectionDump : AMemento, IDataRowCollection
    {
        public ADataRowCollectionDump(IDataRowCollection toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        { }

        public ADataRowCollectionDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        { }

        #region properties
        #region IDataRowCollection members
        public IDataRow this[long rowIndex] => throw new NotSupportedException();

        public long Count { get; set; }
        #endregion
        #endregion

        #region methods
        #region IDataRowCollection members
        public IDataRow Find(object[] keys) => throw new NotSupportedException();

        public IDataRow Find(object key) => throw new NotSupportedException();

        public IEnumerator GetEnumerator() => throw new NotSupportedException();
        #endregion
        #endregion
    }
}
