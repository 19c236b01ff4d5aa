/*
 * Adapts a System.Data DataRowCollection to IDataRowCollection. Count, enumeration, equality,
 * hashing and key lookups all forward to the wrapped collection. Rows returned by Find and the
 * indexer are cast to ADataRowDotNET, so a row of another type comes back as null. Enumeration
 * yields the raw DataRow objects.
 */
using System;
using System.Collections;
using System.Data;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET {
    public abstract class ADataRowCollectionDotNET : IDataRowCollection, IEnumerable
    {
        private DataRowCollection dataRowCollection;

        protected ADataRowCollectionDotNET(DataRowCollection dataRowCollection)
        {
            this.dataRowCollection = dataRowCollection;
        }
        public override bool Equals(object obj) {
            // Equality and hashing are delegated to the wrapped collection; another wrapper is
            // compared through the collection it wraps.
            ADataRowCollectionDotNET other = obj as ADataRowCollectionDotNET;
            return other != null && dataRowCollection.Equals(other.dataRowCollection);
        }

        public override int GetHashCode() {
            return dataRowCollection.GetHashCode();
        }

        public virtual IEnumerator GetEnumerator() {
            return dataRowCollection.GetEnumerator();
        }

        /// <summary>
        /// number of rows in dataRowCollection
        /// </summary>
        [IncludeInMemento()]
        public long Count {
            get {
                return dataRowCollection.Count;
            }
        }

        public IDataRow Find(object key) {
            // DataRowCollection.Find needs a primary key on the table. It returns null when no row
            // matches the key value.
            return dataRowCollection.Find(key) as ADataRowDotNET;
        }
        
        
        public IDataRow Find(object[] keys) {
            // The key values must follow the order of the table's primary-key columns.
            return dataRowCollection.Find(keys) as ADataRowDotNET;
        }
       

        public IDataRow this[long rowIndex]
        {
            get { 
                // Convert.ToInt32 throws OverflowException for an index outside the int range.
                // Inside that range, the underlying collection checks the bounds.
                return dataRowCollection[Convert.ToInt32(rowIndex)] as ADataRowDotNET;
            }
        }

        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable) {
            // The memento factory receives this wrapper, not the underlying collection.
            return MementoFactoryDatabase.CreateDataRowCollection(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento) {
            throw new NotSupportedException();
        }
    }
}
