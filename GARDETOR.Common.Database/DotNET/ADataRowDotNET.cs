/*
 * A DataRow subclass that maps nulls through the column schemas, builds display text, and defers
 * deletion. Reads turn a nullable column's NullValue into null, and writes turn null or DBNull
 * into that NullValue. DisplayName prefers RowAlias, which joins the alias columns. Without an
 * alias it joins the primary-key values. Delete only sets a flag, and AcceptChanges later removes
 * the row. The alias columns are supplied by the creating table.
 */
using System;
using System.Data;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET {
    public abstract class ADataRowDotNET : DataRow, IDataRow
    {
        private IColumnSchema[] _rowAliasColumns;
        /// <summary>
        /// Set by Delete and read by AcceptChanges. Nothing in this class clears it.
        /// </summary>
        private bool _deleted = false;

        public ADataRowDotNET(DataRowBuilder dataRowBuilder, IColumnSchema[] rowAliasColumns): base(dataRowBuilder) {
            _rowAliasColumns = rowAliasColumns;
        }
        
        /// <summary>
        /// The owning table's copying CreateRow sets this to the source row. It is left null for
        /// rows created any other way.
        /// </summary>
        public IDataRow OriginalDataRow { get; internal set; }

        /// <summary>
        /// gets the column schemas of this row
        /// </summary>
        [IncludeInMemento()]
        public virtual IColumnSchemaCollection ColumnSchemas
        {
            get { return Table.Columns; }
        }


        /// <summary>
        /// display name of this dataRow
        /// </summary>
        public virtual string DisplayName
        {
            get
            {
                string tempDisplayName="";

                // For example, with no alias and primary key Id=7, Code="A", the result is "7 A"
                // once the trailing space is trimmed.
                if(!string.IsNullOrWhiteSpace(this.RowAlias)) {
                    tempDisplayName = this.RowAlias;
                } else {
                    foreach(IColumnSchema pkColumn in this.ColumnSchemas.TableSchema.PrimaryKey)
                    {
                        // Values are formatted with the UI culture of the current thread, so the
                        // text can change with the user's language settings.
                        tempDisplayName = tempDisplayName + TypeConversionHelper.ObjectToString(this[pkColumn.ColumnIdentifier], Global.Core.TaskManagement.ThreadFactory.CurrentThread.CultureUI) + " ";
                    }
                }

                return tempDisplayName.Trim();
            }
        }


        [IncludeInMemento()]
        public string RowAlias {
            get {
                string tempDisplayName = "";
                
                // With no alias columns the result is empty, which makes DisplayName fall back to
                // the primary key. Otherwise each alias value is formatted and followed by a
                // space, then the whole string is trimmed.
                if(_rowAliasColumns != null) {
                    foreach (IColumnSchema displayCol in _rowAliasColumns) {
                        tempDisplayName = tempDisplayName + TypeConversionHelper.ObjectToString(this[displayCol.ColumnIdentifier], Global.Core.TaskManagement.ThreadFactory.CurrentThread.CultureUI) + " ";
                    }
                    tempDisplayName = tempDisplayName.Trim();
                }

                return tempDisplayName;
            }
        }

        
        /// <summary>
        /// assigned table/view
        /// </summary>
        [ExcludeFromMemento(ExcludeFromMemento.ExcludeReason.AvoidCycles)]
        public virtual IDataTable Table 
        {
            get { return base.Table as IDataTable; }
        }
        

        public IDataRowTemplate Template
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// These rows have no template and so no column domain; the general printer formats the
        /// raw value.
        /// </summary>
        public string GetDisplayValue(IColumnIdentifier columnIdentifier, GARDETOR.Common.Core.Print.IPrintFormatInformation printFormatInformation)
        {
            return PrintHelper.ObjectToString(this[columnIdentifier], printFormatInformation);
        }

        public virtual void AcceptChanges() {
            if(_deleted) {
                // The row is marked Deleted first; the row's own AcceptChanges then removes it,
                // leaving pending changes of other rows untouched.
                base.Delete();
                // DataRow.Delete on a newly added row detaches it at once rather than marking it
                // Deleted. This check therefore calls AcceptChanges only when there is a pending
                // deletion to commit.
                if(base.RowState == DataRowState.Deleted) {
                    base.AcceptChanges();
                }
            } else {
                base.AcceptChanges();
            }
        }

        /// <summary>
        /// This will delete the dataRow on AcceptChanges is called
        /// </summary>
        public virtual new void Delete() {
            // This hides DataRow.Delete. A call made through a plain DataRow reference deletes
            // immediately instead of waiting for AcceptChanges.
            _deleted = true;
        }

        public virtual object this[IColumnIdentifier column] {
            get {
                object retValue = base[column.ColumnName];

                IColumnSchema actColSchema = this.ColumnSchemas[column];

                // Only nullable columns are mapped. With NullValue set to DBNull.Value, a stored
                // DBNull reads back as null. A non-nullable column returns DBNull unchanged.
                if(actColSchema.IsNullable && (retValue != null) && (retValue.Equals(actColSchema.NullValue))) {
                    retValue = null;
                }

                return retValue;
            }
            set {

                object valueToSet = value;

                // This is the reverse of the getter: null and DBNull are both stored as the
                // column's NullValue, so a round trip returns null.
                if((valueToSet == null) || (valueToSet is DBNull)) {
                    valueToSet = this.ColumnSchemas[column].NullValue;
                }

                base[column.ColumnName] = valueToSet;
            }
        }
        
        public virtual object this[int columnIndex]
        {
            get { 
                // Going through the column identifier means index access gets the same null
                // mapping as access by identifier.
                return this[ColumnSchemas[columnIndex].ColumnIdentifier]; }
            set { 
                this[ColumnSchemas[columnIndex].ColumnIdentifier] = value;
            }
        }

        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable) {
            return MementoFactoryDatabase.CreateDataRow(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento) {
            throw new NotSupportedException();
        }
    }
}
