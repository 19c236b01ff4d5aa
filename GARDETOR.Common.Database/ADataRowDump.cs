/*
 * Holds a snapshot of a data row as a memento. Built from a live row, it copies every column's
 * value into RowDataDictionary, and any value or column identifier that is a memento originator is
 * replaced by its memento. The snapshot is read-only: reading by column identifier works, while
 * writes, positional reads, table access, display values and row operations throw.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.Core.Print;

namespace GARDETOR.Common.Database
{
    public abstract class ADataRowDump : AMemento, IDataRow
    {
        public ADataRowDump(IDataRow toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
            RowDataDictionary = new Dictionary<IColumnIdentifier, object>();
            foreach (IColumnSchema column in toDump.ColumnSchemas)
            {
                object value = null;
                if (toDump[column.ColumnIdentifier] is IMementoOriginator)
                {
                    value = (toDump[column.ColumnIdentifier] as IMementoOriginator).CreateMemento(MetaInformationLookUpTable);
                }
                else
                {
                    value = toDump[column.ColumnIdentifier];
                }
                // An identifier that is an originator is stored as its memento. A later indexer
                // lookup must therefore pass a key the dictionary treats as equal to that memento,
                // not necessarily the live identifier.
                IColumnIdentifier key = column.ColumnIdentifier;
                if (key is IMementoOriginator)
                {
                    key = (IColumnIdentifier)(key as IMementoOriginator).CreateMemento(MetaInformationLookUpTable);
                }
                // Two columns yielding equal keys make Dictionary.Add throw ArgumentException.
                RowDataDictionary.Add(key, value);
            }
        }

        public ADataRowDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        { }

        #region properties
        [MementoDataToInclude(MementoDataToInclude.IncludeReason.IndexerRepresentation)]
        public IDictionary<IColumnIdentifier, object> RowDataDictionary { get; set; }

        public object this[IColumnIdentifier column]
        {
            // An identifier not in the dictionary throws KeyNotFoundException.
            get { return RowDataDictionary[column]; }
            set { throw new NotSupportedException(); }
        }

        public object this[int columnIndex]
        {
            get { throw new NotImplementedException(); }
            set { throw new NotSupportedException(); }
        }
        #endregion

        #region properties mandated by IDataRow members
        public IColumnSchemaCollection ColumnSchemas { get; set; }

        public string DisplayName { get; set; }

        public IDataTable Table => throw new NotSupportedException();

        public string RowAlias { get; set; }

        public IDataRowTemplate Template { get; set; }
        #endregion

        #region methods
        #region IDataRow members
        public void AcceptChanges() => throw new NotSupportedException();

        public void Delete() => throw new NotSupportedException();

        public string GetDisplayValue(IColumnIdentifier columnIdentifier, IPrintFormatInformation printFormatInformation) => throw new NotSupportedException();
        #endregion
        #endregion
    }
}
