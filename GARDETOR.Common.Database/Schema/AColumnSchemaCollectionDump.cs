/*
 * Represents a column schema collection as a memento. When built from a live collection, each
 * column is converted into its own memento, and the results are kept in ColumnSchemas in
 * enumeration order. When built from a property set, the base class does the restoring. Lookup by
 * identifier compares identifier mementos rather than object references, so identifiers work
 * whether they are live objects or snapshots. Equality and the owning table are not supported.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.Schema
{
    public abstract class AColumnSchemaCollectionDump : AMemento, IColumnSchemaCollection
    {
        public AColumnSchemaCollectionDump(IColumnSchemaCollection toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) 
            : base (toDump, metaInformationLookUpTable)
        {
            this.ColumnSchemas = new List<IColumnSchema>();
            foreach (IColumnSchema columnSchema in toDump)
            {

                // Each column must implement IMementoOriginator; otherwise the as cast yields null
                // and the call throws NullReferenceException. The result is cast to IColumnSchema,
                // so column mementos must implement it too.
                this.ColumnSchemas.Add((IColumnSchema)(columnSchema as IMementoOriginator).CreateMemento(MetaInformationLookUpTable));
            }
        }

        public AColumnSchemaCollectionDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        {
            // NOP
        }

        [MementoDataToInclude(MementoDataToInclude.IncludeReason.IndexerRepresentation)]
        public IList<IColumnSchema> ColumnSchemas
        {
            get;
            set;
        }

        public IColumnSchema this[int columnIndex]
        {
            get 
            {
                return this.ColumnSchemas[columnIndex];
            }
        }

        /// <summary>
        /// A live identifier is first turned into a memento so it can be compared with
        /// EqualsMemento. The search is linear, and an identifier matching no column throws
        /// KeyNotFoundException instead of returning null.
        /// </summary>
        public IColumnSchema this[IColumnIdentifier column]
        {
            get 
            {
                IMemento columnIdentifierMemento = column as IMemento;
                if (columnIdentifierMemento == null)
                {
                    columnIdentifierMemento = (column as IMementoOriginator).CreateMemento(this.MetaInformationLookUpTable);
                }
                foreach (IColumnSchema columnSchema in this.ColumnSchemas)
                {
                    if (((IMemento)columnSchema.ColumnIdentifier).EqualsMemento(columnIdentifierMemento))
                    {
                        return columnSchema;
                    }
                }
                throw new KeyNotFoundException();
            }
        }

        /// <summary>
        /// Count is a stored value and not derived from ColumnSchemas; IndexOf below scans only the
        /// first Count entries.
        /// </summary>
        public int Count
        {
            get;
            set;
        }

        public ITableSchema TableSchema
        {
            get 
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Any exception from the lookup, including KeyNotFoundException for an absent column or a
        /// failed memento conversion, is swallowed and reported as false.
        /// </summary>
        public bool Contains(IColumnIdentifier column)
        {
            try
            {
                if (this[column] != null)
                {
                    return true;
                }
            }
            catch
            {
                // NOP
            }
            return false;
        }

        public bool Equals(IColumnSchemaCollection columnSchemaCollection)
        {
            throw new NotSupportedException();
        }

        public IEnumerator GetEnumerator()
        {
            return this.ColumnSchemas.GetEnumerator();
        }

        /// <summary>
        /// Uses the same memento comparison as the identifier indexer, but returns -1 when nothing
        /// matches instead of throwing.
        /// </summary>
        public int IndexOf(IColumnIdentifier column)
        {
            IMemento columnIdentifierMemento = column as IMemento;
            if (columnIdentifierMemento == null)
            {
                columnIdentifierMemento = (column as IMementoOriginator).CreateMemento(this.MetaInformationLookUpTable);
            }
            for (int i = 0; i < this.Count; i++)
            {
                if (((IMemento)this.ColumnSchemas[i].ColumnIdentifier).EqualsMemento(columnIdentifierMemento))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
