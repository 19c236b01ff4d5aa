#region Using

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;
using System;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace GARDETOR.Common.Database
{
   /// 	<summary>
   /// A partial implementation of the <see cref="IDataTableViewManager">IDataTableViewManager</see> interface.
   /// </summary>
   public abstract class ADataTableViewManager : IDataTableViewManager
   {
      #region Private Fields

      /// <summary>
      /// Protected so derived managers can reach the concrete view type rather than only the
      /// interface.
      /// </summary>
      protected ADataTableView _dataTableView = null;

      #endregion Private Fields

      #region Public Constructors

      /// <summary>
      /// The constructor for the ADataTableViewManager class.
      /// </summary>
      public ADataTableViewManager(ADataTableView dataTableView)
      {
         // No null check is made here. The stored view is returned as given by DataTableView.
         _dataTableView = dataTableView;
      }

      #endregion Public Constructors

      #region IDataTableViewManager Members

      /// <summary>
      /// Gets the data table view underlying this data table view manager instance.
      /// </summary>
      public IDataTableView DataTableView
      {
         get { return _dataTableView; }
      }

      /// <summary>
      /// Gets and sets the underlying filter.
      /// </summary>
      public ICondition Filter { get; set; }

      /// <summary>
      /// Returns true if a filter has been defined.
      /// </summary>
      public bool HasFilter
      {
         // Only checks that a condition is set. Assigning Filter does not filter any rows by
         // itself.
         get { return (this.Filter != null); }
      }

      public ISelectionSet SelectedRows
      {
         get { throw new NotImplementedException(); }
      }

      public IEnumerable SelectedRowsColumns
      {
         get { throw new NotImplementedException(); }
         set { throw new NotImplementedException(); }
      }

      public ISelectionSet SelectedRowsReadOnly
      {
         get { throw new NotImplementedException(); }
      }

      public event SelectionChanged OnSelectionChanged;

      /// <summary>
      /// Clears all the filtered rows from the view.
      /// </summary>
      public void ClearFilteredRows()
      {
         throw new NotImplementedException();
      }

      /// <summary>
      /// Clears all the hidden columns from the view.
      /// </summary>
      public void ClearHiddenColumns()
      {
         throw new NotImplementedException();
      }

      /// <summary>
      /// Clears all the hidden rows from the view.
      /// </summary>
      public void ClearHiddenRows()
      {
         throw new NotImplementedException();
      }

      /// <summary>
      /// Clears all currently selected rows.
      /// </summary>
      public void ClearSelectedRows()
      {
         throw new NotImplementedException();
      }

      /// <summary>
      /// Filters according to the given condition.
      /// </summary>
      public void FilterRows(ICondition condition)
      {
         throw new NotImplementedException();
      }

      public void HideColumns(IEnumerable<IColumnSchema> columns)
      {
         throw new NotImplementedException();
      }

      public void HideColumnsAdd(IEnumerable<IColumnSchema> columns)
      {
         throw new NotImplementedException();
      }

      public void HideColumnsRemove(IEnumerable<IColumnSchema> columns)
      {
         throw new NotImplementedException();
      }

      public void HideRows(IEnumerable<IDataRow> rows)
      {
         throw new NotImplementedException();
      }

      public void HideRowsAdd(IEnumerable<IDataRow> rows)
      {
         throw new NotImplementedException();
      }

      public void HideRowsRemove(IEnumerable<IDataRow> rows)
      {
         throw new NotImplementedException();
      }

      /// <summary>
      /// Attempts to select the filtered rows.
      /// </summary>
      public void SelectRows()
      {
         throw new NotImplementedException();
      }

      /// <summary>
      /// Selects the rows from the given selection set.
      /// </summary>
      /// <param name="selectionSet"> The selection set containing the rows to be selected. </param>
      public void SelectRows(ISelectionSet selectionSet)
      {
         throw new NotImplementedException();
      }

      /// <summary>
      /// Selects the rows from the given condition.
      /// </summary>
      /// <param name="condition">The condition describing the rows to be selected.</param>
      public void SelectRows(ICondition condition)
      {
         throw new NotImplementedException();
      }

      /// <summary>
      /// Selects the given rows.
      /// </summary>
      /// <param name="rows"> IEnumerable content should cast into IDataRow </param>
      public void SelectRows(IEnumerable rows)
      {
         throw new NotImplementedException();
      }

      #endregion IDataTableViewManager Members
   }
}
