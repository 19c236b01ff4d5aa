/*
 * Shows a data table view in a WPF DataGrid. Setting DataTableViewManager starts a background
 * thread that wraps each row in a DataGridRowViewModel. That thread then moves to the main thread
 * to rebuild the grid's columns and publish the rows as DataView, and a newer refresh aborts one
 * still running. The DataGrid becomes known only when the view calls Loaded_View, which restarts
 * the refresh the first time a grid arrives. Row selections made in the grid are reported through
 * Highlighted and HighlightedChanged.
 */
namespace GARDETOR.Common.UI.WPF.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using GARDETOR.Common.Core;
	using GARDETOR.Common.Core.TaskManagement;
	using GARDETOR.Common.Database;
	using GARDETOR.Common.Database.Schema;
	using GARDETOR.Global.Core.TaskManagement;


	public class ADataGridViewModel : AViewModel
	{
		private IDataTableViewManager _dataTableViewManager;
		private IThread _refreshDataViewThread;
		private List<DataGridRowViewModel> _dataView;
        private DataGrid _dataGrid;


        public ADataGridViewModel(IBasicFrame basicFrame) : base(basicFrame)
        {
        }

        public ContextMenu ContextMenuDataGrid
        {
            get;
            set;
        }

        public IDataTableViewManager DataTableViewManager
        {
            get { return _dataTableViewManager; }
            set
            {
                _dataTableViewManager = value;
                // The refresh starts before DataTableViewManagerChanged fires, so handlers may see
                // the new manager while its rows are still being built.
                RefreshDataViewAsync(value);
                DataTableViewManagerChanged?.Invoke(this, _dataTableViewManager);
            }
        }

        public void RefreshDataViewAsync(IDataTableViewManager dataTableViewManager)
        {
            lock (this)
            {
                // A refresh still running for an earlier manager is aborted, so that its rows do
                // not overwrite the newer ones.
                if (_refreshDataViewThread != null && _refreshDataViewThread.IsAlive)
                {
                    _refreshDataViewThread.Abort();
                    _refreshDataViewThread = null;
                }
                _refreshDataViewThread = ThreadFactory.Create(RefreshDataViewAsyncDoWork, dataTableViewManager);
                _refreshDataViewThread.Start();
            }
        }

        private void RefreshDataViewAsyncDoWork(object dataTableViewManager)
        {
			try
			{
                // The old highlighted rows belong to the replaced view and are dropped here
                // without raising HighlightedChanged.
                Highlighted = null;

				// Clears the grid first; until Loaded_View has supplied the DataGrid only DataView
				// is reset, and Loaded_View starts the rebuild again.
				CreateColumnsAndInsertRows(null, null);
				// fill datagrid view concurrently
				IDataTableViewManager dataTableViewManagerLocal = dataTableViewManager as IDataTableViewManager;
				// A null or non-manager argument leaves the grid cleared, and DataViewChanged then
				// reports a null DataView.
				if (dataTableViewManagerLocal != null)
				{
					List<DataGridRowViewModel> rows = new List<DataGridRowViewModel>();
					foreach (IDataRow dataRow in dataTableViewManagerLocal.DataTableView.Rows)
					{
						// Each row model subscribes to the manager's selection changes and reads
						// the current selection in its constructor.
						rows.Add(new DataGridRowViewModel(dataRow, dataTableViewManagerLocal, BasicFrame));
					}

					CreateColumnsAndInsertRows(dataTableViewManagerLocal.DataTableView, rows);
				}
				// data view has been changed
				DataViewChanged?.Invoke(this, DataView);
			}
			catch (System.Threading.ThreadAbortException)
			{
				// do nothing
			}
        }

        public List<DataGridRowViewModel> DataView
        {
			get { return _dataView; }
		}

        public void SelectionChanged_View(object sender, SelectionChangedEventArgs eventArgs)
        {
            // Selection events from the grid are ignored while no manager is set, which leaves
            // Highlighted unchanged.
            if(_dataTableViewManager == null)
            {
                return;
            }

            List<DataGridRowViewModel> highlighted = new List<DataGridRowViewModel>();
            // Only the items added by this change are kept; for example, extending a selection of
            // rows 1 and 2 with row 3 makes Highlighted contain just row 3.
            foreach(DataGridRowViewModel dataGridRowViewModel in eventArgs.AddedItems)
            {
                highlighted.Add(dataGridRowViewModel);
            }
            Highlighted = highlighted;

            HighlightedChanged?.Invoke(this, highlighted);
        }

        public List<DataGridRowViewModel> Highlighted
        {
            get;
            private set;
        }

		public void Loaded_View(object sender, RoutedEventArgs e)
		{
			DataGrid previousDataGrid = _dataGrid;
			_dataGrid = sender as DataGrid;
			// Only the first grid triggers a rebuild, and if the manager was set before the view
			// loaded, this is where its rows reach the grid. Later Loaded events just store the
			// sender.
			if (previousDataGrid == null && _dataGrid != null && _dataTableViewManager != null)
			{
				RefreshDataViewAsync(_dataTableViewManager);
			}
		}

        public event ADataGridViewModelHighlightedChanged HighlightedChanged;

        public event ADataGridViewModelDataTableViewManagerChanged DataTableViewManagerChanged;

		public event ADataGridViewModelDataViewChanged DataViewChanged;

        private void CreateColumnsAndInsertRows(IDataTableView dataTableView, List<DataGridRowViewModel> rows)
		{
            // Column edits need the grid's thread, so worker-thread calls are replayed
            // synchronously on the main thread.
            if (!ApplicationMainThreadDispatcher.CheckAccess())
			{
                ApplicationMainThreadDispatcher.Invoke(new CreateColumnsAndInsertRowsDelegate(CreateColumnsAndInsertRows), new object[] { dataTableView, rows });
                return;
			}

            _dataView = null;
            FirePropertyChanged("DataView");
			
			if (_dataGrid == null)
			{
				return;
			}
			_dataGrid.Columns.Clear();
            if(dataTableView == null)
            {
                return;
            }

			// Columns follow the primary table's order, but only those that are also present in
			// the view get a grid column.
			for (int i = 0; i < dataTableView.DataTablePrimary.Columns.Count; i++)
			{
				IColumnSchema columnSchemaSrc = dataTableView.DataTablePrimary.Columns[i];
				if (dataTableView.Columns.Contains(columnSchemaSrc.ColumnIdentifier))
				{
					DataGridTextColumn c = new DataGridTextColumn();
					string caption = columnSchemaSrc.ColumnIdentifier.ColumnName;
                    // Doubling the underscore keeps WPF's access-key handling from swallowing it
                    // in the header, e.g. ORDER_ID becomes ORDER__ID; only the first underscore is
                    // doubled.
                    int underscoreIndex = caption.IndexOf("_");
                    if(underscoreIndex > -1)
                    {
                        caption = caption.Insert(underscoreIndex, "_");
                    }
                    c.Header = caption;
					// The binding index is the column's position in the primary table, read
					// through DataGridRowViewModel's indexer; for example, primary columns A, B
					// and C with only A and C in the view give the bindings [0] and [2].
					Binding b = new Binding(string.Format("[{0}]", i));
					c.Binding = b;


					_dataGrid.Columns.Add(c);
				}
			}

            // Rows are published only after the columns exist, with a second DataView
            // notification.
            _dataView = rows;
            FirePropertyChanged("DataView");
        }

        private delegate void CreateColumnsAndInsertRowsDelegate(IDataTableView dataTableView, List<DataGridRowViewModel> rows);
    }
}
