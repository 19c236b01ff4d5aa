/*
 * Manages one IDataTableView's filter, row selection, hidden columns and hidden rows, and raises
 * OnSelectionChanged. Each of these has a Clear method. Hidden columns and rows can be replaced as
 * a whole or changed by adding or removing entries.
 */
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.Database.MetaQuery;

namespace GARDETOR.Common.Database
{
    public interface IDataTableViewManager
    {
        IDataTableView DataTableView { get; }

        #region Filter
        
        void ClearFilteredRows();

        bool HasFilter { get; }

        void FilterRows(ICondition condition);

        ICondition Filter { get; set; }
        
        #endregion

        #region Selection

        void ClearSelectedRows();

        /// <summary>
        /// Overloads select rows from an explicit row list, a condition or an existing
        /// ISelectionSet, and one takes no argument.
        /// </summary>
        void SelectRows();
        void SelectRows(IEnumerable rows);
        void SelectRows(ICondition condition);
        void SelectRows(ISelectionSet selectionSet);

        ISelectionSet SelectedRows { get; }
        ISelectionSet SelectedRowsReadOnly { get; }

        IEnumerable SelectedRowsColumns { get; set; }

        #endregion

        #region Hide columns

        void ClearHiddenColumns();

        void HideColumns(IEnumerable<IColumnSchema> columns);
        void HideColumnsAdd(IEnumerable<IColumnSchema> columns);
        void HideColumnsRemove(IEnumerable<IColumnSchema> columns);

        #endregion

        #region Hide rows

        void ClearHiddenRows();

        void HideRows(IEnumerable<IDataRow> rows);
        void HideRowsAdd(IEnumerable<IDataRow> rows);
        void HideRowsRemove(IEnumerable<IDataRow> rows);

        #endregion
        
        event SelectionChanged OnSelectionChanged;
    }
}
