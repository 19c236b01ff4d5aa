/*
 * Represents one table row whose values are stored by subclasses through the abstract
 * column-identifier indexer. Copying, positional access, alias text and display text are all built
 * on that indexer and on the owning table's column schemas. Display text prefers the alias and
 * falls back to the primary key values.
 */
using System;
using System.Collections;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Database.Data.Domain;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
    public abstract class ADataRow : IDataRow
    {
        protected IDataTable _dataTable;

        public ADataRow(IDataTable dataTable, IDataRowTemplate template)
        {
            _dataTable = dataTable;
            Template = template;
        }

        /// <summary>
        /// Copies values from another row. Read-only columns and columns in this table's primary
        /// key are skipped, so the new row keeps its own key. A null column list means all columns
        /// of the source row. These writes reach the subclass indexer before the subclass
        /// constructor body has run, so that indexer must not rely on state the subclass
        /// constructor sets.
        /// </summary>
        public ADataRow(IDataTable dataTable, IDataRow dataRowToCopy,
            IEnumerable dataSourceColumns) : this(dataTable, dataRowToCopy.Template)
        {
            if (dataSourceColumns == null)
            {
                dataSourceColumns = dataRowToCopy.ColumnSchemas;
            }
            foreach (IColumnSchema column in dataSourceColumns)
            {
                if (!column.IsReadOnly && !dataTable.IsPartOfPrimaryKey(column.ColumnIdentifier))
                {
                    this[column.ColumnIdentifier] = dataRowToCopy[column.ColumnIdentifier];
                }
            }
        }


        [IncludeInMemento]
        public IColumnSchemaCollection ColumnSchemas => Table.Columns;

        public virtual string DisplayName
        {
            get
            {
                var displayName = "";
                if (!string.IsNullOrWhiteSpace(RowAlias))
                {
                    displayName = RowAlias;
                }
                else
                {
                    // Without an alias, each primary key value is printed in general format and
                    // the values are joined with spaces. For example, key values printing as 7 and
                    // A give "7 A" after trimming.
                    foreach (var keyColumn in ColumnSchemas.TableSchema.PrimaryKey)
                    {
                        displayName = displayName + PrintHelper.ObjectToString(this[keyColumn.ColumnIdentifier],
                                          Global.Core.Print.Format.General) + " ";
                    }
                }
                return displayName.Trim();
            }
        }

        [ExcludeFromMemento(ExcludeFromMemento.ExcludeReason.AvoidCycles)]
        public IDataTable Table => _dataTable;

        [IncludeInMemento]
        public virtual string RowAlias
        {
            get
            {
                var rowAlias = "";
                // A table with no alias columns gives an empty alias, which makes DisplayName fall
                // back to the key.
                if (Table.RowAliasColumns != null)
                {
                    foreach (var rowAliasColumn in Table.RowAliasColumns)
                    {
                        rowAlias = rowAlias + PrintHelper.ObjectToString(this[rowAliasColumn.ColumnIdentifier],
                                       Global.Core.Print.Format.General) + " ";
                    }
                    rowAlias = rowAlias.Trim();
                }
                return rowAlias;
            }
        }

        /// <summary>
        /// The template that was used to create the data row instance.
        /// </summary>
        [IncludeInMemento]
        public IDataRowTemplate Template { get; }

        public string GetDisplayValue(IColumnIdentifier columnIdentifier,
            IPrintFormatInformation printFormatInformation)
        {
            var value = this[columnIdentifier];
            // A value is printed by its column's template domain when there is one, otherwise by
            // the general print helper.
            var domain = Template.GetDomain(columnIdentifier);
            if (domain != null)
            {
                return domain.GetStringRepresentation(value, printFormatInformation);
            }
            return PrintHelper.ObjectToString(value, printFormatInformation);
        }

        public abstract void AcceptChanges();
        public abstract void Delete();

        /// <summary>
        /// Maps the position to the column at that index in the table's collection, so subclasses
        /// only implement the identifier indexer.
        /// </summary>
        public virtual object this[int columnIndex]
        {
            get { return this[Table.Columns[columnIndex].ColumnIdentifier]; }
            set { this[Table.Columns[columnIndex].ColumnIdentifier] = value; }
        }

        public abstract object this[IColumnIdentifier column] { get; set; }
    }
}
