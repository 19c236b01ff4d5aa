using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using System;
using System.Collections;
using System.Collections.Generic;
namespace GARDETOR.Common.Database
{
    /// <summary>
    /// Ordered list of rows selected from one table; rows from any other table are rejected.
    /// </summary>
    public class SelectionSet : ISelectionSet, IEnumerable, IMementoOriginator
    {
        #region private members

        private IDataTable _dataTable;
        private List<IDataRow> _selectedDataRows;
        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionSet"/> class.
        /// </summary>
        /// <param name="dataTable">The data table</param>
        public SelectionSet(IDataTable dataTable)
        {
            // The table is kept as given, even when it is a view; comparisons go through its
            // primary table.
            this._dataTable = dataTable;
            this._selectedDataRows = new List<IDataRow>();
        }

        /// <summary>
        /// Copy ctor
        /// </summary>
        /// <param name="selectionSetToCopy">The selection set to copy</param>
        public SelectionSet(ISelectionSet selectionSetToCopy)
            : this(selectionSetToCopy.Table)
        {
            // The copy holds the same row references in the same order, and it skips the table
            // check that Add performs.
            foreach (IDataRow dataRow in selectionSetToCopy)
            {
                this._selectedDataRows.Add(dataRow);
            }
        }

        #endregion


        #region public properties

        /// <summary>
        /// This attribute sits above the doc comment, so the doc comment is not attached to the
        /// property.
        /// </summary>
        [IncludeInMemento]
        /// <summary>
        /// Gets the selection count of this selection set.
        /// </summary>
        public int Count
        {
            get { return _selectedDataRows.Count; }
        }

        /// <summary>
        /// Gets the data table which is used in context to this selection set.
        /// </summary>
        [ExcludeFromMemento(ExcludeFromMemento.ExcludeReason.AvoidCycles)]
        public IDataTable Table
        {
            get { return _dataTable; }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Index getter.
        /// </summary>
        public IDataRow this[int index]
        {
            get { return _selectedDataRows[index]; }
        }


        /// <summary>
        /// Adds a datarow to this selection set.
        /// </summary>
        /// <param name="row">DataRow to add</param>
        public void Add(IDataRow row)
        {
            // Duplicates are allowed, so adding one row twice makes it count twice.
            if (!HasEqualingTable(row))
            {
                throw new ArgumentException("Rows from a different table cannot be added.");
            }
            this._selectedDataRows.Add(row);
        }

        /// <summary>
        /// Compares underlying primary tables, so a view and its base table, or two views of one
        /// table, count as the same table.
        /// </summary>
        bool HasEqualingTable(IDataRow row)
        {
            IDataTableView dataTableView = Table as IDataTableView;
            IDataTableView rowDataTableView = row.Table as IDataTableView;

            var myTable = dataTableView != null ? dataTableView.DataTablePrimary : Table;
            var otherTable = rowDataTableView != null ? rowDataTableView.DataTablePrimary : row.Table;

            return myTable.Equals(otherTable);
        }

        /// <summary>
        /// Adds IEnumerable of datarows to this selection set.
        /// </summary>
        /// <param name="rows">IEnumerable of DataRow objects to add</param>
        public void AddRange(IEnumerable rows)
        {
            // Rows are added one at a time, so a row from another table throws after earlier rows
            // were already added.
            foreach (IDataRow row in rows)
            {
                this.Add(row);
            }
        }

        /// <summary>
        /// Clears all objects in this selection set.
        /// </summary>
        public void Clear()
        {
            this._selectedDataRows.Clear();
        }

        /// <summary>
        /// Check if a row is contained in this selection set.
        /// </summary>
        /// <param name="row">The data row</param>
        public bool Contains(IDataRow row)
        {
            return this._selectedDataRows.Contains(row);
        }

        /// <summary>
        /// Enables iteration over this selection set.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this._selectedDataRows.GetEnumerator();
        }

        /// <summary>
        /// Removes a datarow from this selection set.
        /// </summary>
        /// <param name="row">DataRow to remove</param>
        public void Remove(IDataRow row)
        {
            // Removes only the first occurrence of a duplicated row; a missing row is ignored.
            this._selectedDataRows.Remove(row);
        }

        /// <summary>
        /// Removes IEnumerable of datarows from this selection set.
        /// </summary>
        /// <param name="rows">IEnumerable of datarows to remove</param>
        public void RemoveRange(IEnumerable rows)
        {
            foreach (IDataRow dataRow in rows)
            {
                this.Remove(dataRow);
            }
        }
        #endregion

        #region object overrides

        /**
         * Two SelectionSets are equal if and only if they operate on the same DataTable and if they contain the same DataRows.
         */
        public override bool Equals(object obj)
        {
            ISelectionSet otherSelectionSet = obj as ISelectionSet;
            if (otherSelectionSet == null)
            {
                return false;
            }
            // Count and containment do not check multiplicity, so [a,a,b] and [a,b,b] compare
            // equal.
            if (this.Count != otherSelectionSet.Count)
            {
                return false;
            }
            // Unlike Add, this compares the tables directly and does not resolve views to their
            // primary table.
            if (!this.Table.Equals(otherSelectionSet.Table))
            {
                return false;
            }
            foreach (IDataRow dataRow in this)
            {
                if (!otherSelectionSet.Contains(dataRow))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reference-based hash while Equals is value-based, so equal sets can hash differently in
        /// hash collections.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return "Has " + Count.ToString() + " Elements from Table " + Table.Name + " selected";
        }
        #endregion

        #region IMemento

        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactoryDatabase.CreateSelectionSet(this, metaInformationLookUpTable);
        }

        /// <summary>
        /// Restoring a snapshot is done through SelectionSetDump, not on an existing instance.
        /// </summary>
        public void SetMemento(IMemento memento)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
