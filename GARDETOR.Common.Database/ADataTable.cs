/*
 * Serves as the base for a table that is also its own table schema, adding templates, row
 * collections, row creation and row events. New rows come from a template, and DefaultTemplate is
 * the first entry of Templates. A row copied from another source takes its values through a
 * by-name column match into a row created from the default template, and the copy's changes are
 * then accepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
    public abstract class ADataTable : ATableSchema, IDataTable
    {
        #region constructors
        public ADataTable(IBasicFrame bf, string tableName, string nameSpaceName) : this(bf, tableName, nameSpaceName, null, null)
        {
        }

        public ADataTable(IBasicFrame bf, string tableName, string nameSpaceName, IEnumerable columnSchemas,
            IColumnSchema[] primaryKey) : base(nameSpaceName, tableName, columnSchemas, primaryKey, bf)
        { }
        #endregion

        #region methods
        public abstract IDataRow CreateRow(IDataRowTemplate template);

        /// <summary>
        /// Source columns are indexed by name, with null meaning all columns of the source row. Two
        /// source columns with the same name make Dictionary.Add throw ArgumentException.
        /// </summary>
        public virtual IDataRow CreateRow(IDataRow dataRowToCopy, IEnumerable dataSourceColumns)
        {
            var columnIDs = new Dictionary<string, IColumnIdentifier>();
            IEnumerable dataSourceColumnsUsed = null;
            if (dataSourceColumns == null)
            {
                dataSourceColumnsUsed = dataRowToCopy.ColumnSchemas;
            }
            else
            {
                dataSourceColumnsUsed = dataSourceColumns;
            }
            foreach (IColumnSchema columnSource in dataSourceColumnsUsed)
            {
                columnIDs.Add(columnSource.ColumnIdentifier.ColumnName, columnSource.ColumnIdentifier);
            }
            // Matching is by column name, not by identifier, so rows from a different table copy
            // across wherever names agree. Unlike the ADataRow copying constructor, read-only and
            // primary key columns are not skipped here. For example, copying source columns Id,
            // Name and Extra into a table with Id, Name and Date copies Id and Name, while Date
            // keeps what CreateRow gave it.
            IDataRow row = CreateRow(DefaultTemplate);
            string columnName = "";
            foreach (IColumnSchema columnDestination in Columns)
            {
                columnName = columnDestination.ColumnIdentifier.ColumnName;
                if (columnIDs.ContainsKey(columnName))
                {
                    row[columnDestination.ColumnIdentifier] = dataRowToCopy[columnIDs[columnName]];
                }
            }
            // The row is returned with AcceptChanges already called on it.
            row.AcceptChanges();
            return row;
        }
        #endregion

        #region properties (read only)
        #region abstract
        public abstract bool CanAddRows { get; }
        public abstract bool CanDeleteRows { get; }
        public abstract bool CanUpdateRows { get; }

        public abstract IDataRowCollection Rows { get; }
        public abstract IDataRowCollection RowsReadOnly { get; }
        #endregion

        #region virtual
        [IncludeInMemento]
        public virtual string Name => TableName;

        [IncludeInMemento]
        public virtual DatasetFormat DatasetFormat => DatasetFormat.DataTable;

        [ExcludeFromMemento(ExcludeFromMemento.ExcludeReason.AvoidCycles)]
        public virtual IWorkspace Workspace => throw new NotImplementedException();
        #endregion

        #region not virtual
        /// <summary>
        /// This is null when the first entry is not an IDataRowTemplate, so subclasses must keep
        /// the default template at index 0.
        /// </summary>
        public IDataRowTemplate DefaultTemplate => Templates[0] as IDataRowTemplate;
        #endregion
        #endregion

        #region properties
        public abstract IList Templates { get; }
        #endregion

        #region events
        #region members defined by IDataRowSource
        public event DataRowAdded DataRowAdded;
        public event DataRowChanged DataRowChanged;
        public event DataRowDeleted DataRowDeleted;
        public event DataRowAdding DataRowAdding;
        public event DataRowChanging DataRowChanging;
        public event DataRowDeleting DataRowDeleting;
        #endregion
        #endregion

        #region not implemented
        public ISelectionSet Find(ICondition condition)
        {
            throw new NotImplementedException();
        }

        public IDataRow Find(object[] primaryKeyValues)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region members defined by IDataContainer
        public virtual bool EqualsDataSource(IDataset dataset) => throw new NotImplementedException();
        #endregion

        #region disposable pattern
        /// <summary>
        /// Releases nothing at this level; subclasses that hold resources override it.
        /// </summary>
        public virtual void Dispose() { }
        #endregion
    }
}
