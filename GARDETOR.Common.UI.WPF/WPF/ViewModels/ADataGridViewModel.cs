/*
 * Keeps a WPF DataGrid in step with a data table view manager. Assigning DataTableViewManager
 * subscribes to the table view's row added, changed and deleted events and to the manager's
 * selection event. Each of those row events starts RefreshDataViewAsync, which aborts any running
 * refresh and starts a worker that wraps each row in a DataGridRowViewModel. The worker hands the
 * rows to CreateColumnsAndInsertRows, which moves itself to the main thread, rebuilds the grid's
 * text columns and publishes the list as DataView. The view forwards its Loaded, mouse and
 * selection events to the *_View methods, which turn them into click, double-click and highlight
 * events.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ADataGridViewModel : AViewModel
    {
        #region Events

        public event ADataGridViewModelDataGridRowClicked DataGridRowClicked;
        public event ADataGridViewModelDataGridRowDoubleClicked DataGridRowDoubleClicked;
        public event ADataGridViewModelDataTableViewManagerChanged DataTableViewManagerChanged;
        /// <summary>
        /// Raised from the refresh worker thread after the rows have been handed to
        /// CreateColumnsAndInsertRows, not from the grid's dispatcher.
        /// </summary>
        public event ADataGridViewModelDataViewChanged DataViewChanged;
        public event ADataGridViewModelHighlightedChanged HighlightedChanged;

        #endregion

        #region Attributes

        /// <summary>
        /// Source of rows and selection. Its event handlers are detached and reattached whenever
        /// the property setter swaps it.
        /// </summary>
        private IDataTableViewManager _dataTableViewManager;
        /// <summary>
        /// The refresh worker. RefreshDataViewAsync waits for a previous worker to stop before
        /// starting the next, under a lock, so the refreshes it starts never overlap.
        /// </summary>
        private IThread _refreshDataViewThread;
        /// <summary>
        /// Null until a refresh reaches CreateColumnsAndInsertRows with a loaded grid, and reset to
        /// null at the start of every rebuild.
        /// </summary>
        private List<DataGridRowViewModel> _dataView = null;

        //DataGridRow Methods
        private DataGridRow _dataGridRowMouseDownEvent = null;
        /// <summary>
        /// Captured by Loaded_View. While it is null, refreshes publish no rows.
        /// </summary>
        private DataGrid _dataGrid = null;

        #endregion

        #region Constructors

        public ADataGridViewModel(Core.IBasicFrame basicFrame)
            : base(basicFrame)
        {
        }

        #endregion

        #region Delegates

        #endregion

        #region Properties

        public ContextMenu ContextMenuDataGrid { get; set; }

        public bool IsDataViewChanging { get; private set; }

        /// <summary>
        /// Raises PropertyChanged only when the flag really flips, so repeated calls with the same
        /// state stay silent.
        /// </summary>
        public void SetDataViewChanging(bool state)
        {
            if (IsDataViewChanging.Equals(state))
            {
                return;
            }

            this.IsDataViewChanging = state;
            FirePropertyChanged("IsDataViewChanging");
        }

        public IDataTableViewManager DataTableViewManager
        {
            get
            {
                return this._dataTableViewManager;
            }
            set
            {
                // The handlers are removed with freshly built delegates. This works because
                // delegate equality compares target and method, not the delegate instance.
                // Reassigning the same manager therefore unhooks and rehooks it, leaving one
                // handler of each kind.
                if (this._dataTableViewManager != null)
                {
                    //Delete all events from the last dataTableManager.
                    this._dataTableViewManager.DataTableView.DataRowAdded -= new DataRowAdded(DataTableView_DataRowAdded);
                    this._dataTableViewManager.DataTableView.DataRowChanged -= new DataRowChanged(DataTableView_DataRowChanged);
                    this._dataTableViewManager.DataTableView.DataRowDeleted -= new DataRowDeleted(DataTableView_DataRowDeleted);
                    this._dataTableViewManager.OnSelectionChanged -= new SelectionChanged(_dataTableViewManager_OnSelectionChanged);
                }

                this._dataTableViewManager = value;

                if (this._dataTableViewManager != null)
                {
                    //set new events.
                    this._dataTableViewManager.DataTableView.DataRowAdded += new DataRowAdded(DataTableView_DataRowAdded);
                    this._dataTableViewManager.DataTableView.DataRowChanged += new DataRowChanged(DataTableView_DataRowChanged);
                    this._dataTableViewManager.DataTableView.DataRowDeleted += new DataRowDeleted(DataTableView_DataRowDeleted);
                    this._dataTableViewManager.OnSelectionChanged += new SelectionChanged(_dataTableViewManager_OnSelectionChanged);
                }

                // Runs even for null, which rebuilds the grid with no columns and no rows.
                this.RefreshDataViewAsync();

                DataTableViewManagerChanged?.Invoke(this, this._dataTableViewManager);
            }
        }

        /// <summary>
        /// Added, changed and deleted rows all rebuild the whole DataView rather than patching a
        /// single row.
        /// </summary>
        private void DataTableView_DataRowDeleted(IDataRowSource dataRowSource, DataRowSourceRowEventArgs eventArgs)
        {
            this.RefreshDataViewAsync();
        }

        private void DataTableView_DataRowChanged(IDataRowSource dataRowSource, DataRowSourceRowEventArgs eventArgs)
        {
            this.RefreshDataViewAsync();
        }

        private void DataTableView_DataRowAdded(IDataRowSource dataRowSource, DataRowSourceRowEventArgs eventArgs)
        {
            this.RefreshDataViewAsync();
        }

        /// <summary>
        /// Mirrors the manager's selection onto the row view models by testing each row for
        /// membership. While a refresh has cleared DataView there is nothing to mark.
        /// </summary>
        private void _dataTableViewManager_OnSelectionChanged(IDataTableViewManager dataTableViewManager, ISelectionSet selectionSet)
        {
            if (DataView == null)
            {
                return;
            }

            foreach (DataGridRowViewModel dataGridRowViewModel in DataView)
            {
                dataGridRowViewModel.IsSelected = selectionSet.Contains(dataGridRowViewModel.DataRow);
            }
        }

        /// <summary>
        /// Under the lock, a running refresh is aborted and polled every 10 ms until it has
        /// stopped, so two workers never rebuild the grid at once. The manager current at this
        /// moment is passed as the thread argument, so the worker reads that snapshot even if the
        /// property is reassigned meanwhile.
        /// </summary>
        public void RefreshDataViewAsync()
        {
            lock (this)
            {
                if (this._refreshDataViewThread != null && this._refreshDataViewThread.IsAlive)
                {
                    this._refreshDataViewThread.Abort();

                    while (this._refreshDataViewThread.IsAlive)
                    {
                        Global.Core.TaskManagement.ThreadManager.Sleep(new TimeSpan(0, 0, 0, 0, 10));
                    }
                    this._refreshDataViewThread = null;
                }
                this._refreshDataViewThread = Global.Core.TaskManagement.ThreadFactory.Create(RefreshDataViewAsyncDoWork, this._dataTableViewManager);
                this._refreshDataViewThread.Start();
            }
        }

        /// <summary>
        /// Builds the row view models on the worker thread and leaves all grid work to
        /// CreateColumnsAndInsertRows. Exceptions go to the frame's exception handler instead of
        /// ending the thread. The finally block clears IsDataViewChanging whether the build
        /// succeeded or failed.
        /// </summary>
        private void RefreshDataViewAsyncDoWork(object dataTableViewManager)
        {
            try
            {
                SetDataViewChanging(true);
                // Highlighted rows belong to the list being replaced, so the set is dropped before
                // the new rows exist. SelectionChanged_View starts a fresh list on the next
                // selection.
                this.Highlighted = null;

                // A null or non-manager argument takes the else branch and empties the grid.
                IDataTableViewManager dataTableViewManagerArgument = dataTableViewManager as IDataTableViewManager;

                if (dataTableViewManagerArgument != null)
                {
                    List<DataGridRowViewModel> dataGridRows = new List<DataGridRowViewModel>();

                    foreach (IDataRow dataRow in dataTableViewManagerArgument.DataTableView.Rows)
                    {
                        DataGridRowViewModel dataGridRow = new DataGridRowViewModel(dataRow, dataTableViewManagerArgument, this.BasicFrame);
                        dataGridRows.Add(dataGridRow);
                    }

                    CreateColumnsAndInsertRows(dataTableViewManagerArgument.DataTableView, dataGridRows);
                }
                else
                {
                    CreateColumnsAndInsertRows(null, null);
                }

                this.DataViewChanged?.Invoke(this, this.DataView);
            }
            catch (Exception exception)
            {
                this.BasicFrame.EH.HandleException(exception);
            }
            finally
            {
                SetDataViewChanging(false);
            }
        }

        public List<DataGridRowViewModel> DataView
        {
            get
            {
                return this._dataView;
            }
        }

        #endregion

        #region Methods

        #region General

        #endregion
        #region DataView

        #endregion
        #region DataGrid-Control Methods

        /// <summary>
        /// The DataGrid is captured here; CreateColumnsAndInsertRows uses it, so a refresh that
        /// ran before the view was loaded is started again once the grid is known.
        /// </summary>
        public void Loaded_View(object sender, RoutedEventArgs e)
        {
            DataGrid previousDataGrid = this._dataGrid;
            this._dataGrid = sender as DataGrid;
            // Only the change from no grid to a grid restarts the refresh. Later Loaded events,
            // with the grid already known, keep the current rows.
            if (previousDataGrid == null && this._dataGrid != null && this._dataTableViewManager != null)
            {
                this.RefreshDataViewAsync();
            }
        }

        public void MouseDoubleClick_View(object sender, MouseButtonEventArgs e)
        {
            // Uses the element actually hit, not the grid. A double click on a header or on an
            // empty area finds no row and raises nothing.
            DataGridRow dataGridRow = GetDataGridRow(e.OriginalSource as FrameworkElement);

            if (dataGridRow == null)
            {
                return;
            }

            DataGridRowDoubleClicked?.Invoke(this, dataGridRow.DataContext as DataGridRowViewModel);
        }

        public void MouseLeftButtonDown_View(object sender, MouseButtonEventArgs e)
        {
            // The row under the press is remembered so MouseLeftButtonUp_View can require press
            // and release on the same row.
            this._dataGridRowMouseDownEvent = GetDataGridRow(e.OriginalSource as FrameworkElement);
        }

        public void MouseLeftButtonUp_View(object sender, MouseButtonEventArgs e)
        {
            DataGridRow dataGridRow = GetDataGridRow(e.OriginalSource as FrameworkElement);

            // A release off any row, or on a different row than the press, counts as no click. The
            // stored row is cleared either way, so an old press cannot pair with a later release.
            if (dataGridRow == null || !dataGridRow.Equals(this._dataGridRowMouseDownEvent))
            {
                this._dataGridRowMouseDownEvent = null;
                return;
            }

            this._dataGridRowMouseDownEvent = null;
            DataGridRowClicked?.Invoke(this, dataGridRow.DataContext as DataGridRowViewModel);
        }

        /// <summary>
        /// Walks up the visual tree one parent at a time until a DataGridRow is found. Reaching the
        /// root, where GetParent returns null, ends the recursion with null.
        /// </summary>
        private DataGridRow GetDataGridRow(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
            {
                return null;
            }

            DataGridRow dataGridRow = dependencyObject as DataGridRow;

            if (dataGridRow != null)
            {
                return dataGridRow;
            }

            return (GetDataGridRow(VisualTreeHelper.GetParent(dependencyObject)));
        }

        /// <summary>
        /// Keeps Highlighted as the grid's own multi-selection, separate from the manager's
        /// selection set. Added items are appended and removed items are taken out, and listeners
        /// get the same list instance each time. Nothing is tracked while no manager is assigned.
        /// </summary>
        public void SelectionChanged_View(object sender, SelectionChangedEventArgs eventArgs)
        {
            if (this._dataTableViewManager == null)
            {
                return;
            }

            if (this.Highlighted == null)
            {
                this.Highlighted = new List<DataGridRowViewModel>();
            }

            foreach (DataGridRowViewModel dataGridRowViewModel in eventArgs.AddedItems)
            {
                this.Highlighted.Add(dataGridRowViewModel);
            }

            foreach (DataGridRowViewModel dataGridRowViewModel in eventArgs.RemovedItems)
            {
                this.Highlighted.Remove(dataGridRowViewModel);
            }

            this.HighlightedChanged?.Invoke(this, this.Highlighted);
        }

        public List<DataGridRowViewModel> Highlighted { get; private set; }

        #endregion
        #region Datagrid Sort

        #endregion

        #region Private

        private delegate void CreateColumnsAndInsertRowsDelegate(IDataTableView dataTableView, List<DataGridRowViewModel> rows);
        /// <summary>
        /// Runs the rebuild on the main thread. When called from another thread it re-dispatches
        /// itself with the same arguments and returns.
        /// </summary>
        private void CreateColumnsAndInsertRows(IDataTableView dataTableView, List<DataGridRowViewModel> rows)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new CreateColumnsAndInsertRowsDelegate(CreateColumnsAndInsertRows), dataTableView, rows);
                return;
            }

            // DataView is cleared and announced before the columns change, so bound rows are
            // dropped before the new column set is built.
            this._dataView = null;
            FirePropertyChanged("DataView");

            // Without a grid nothing more is built and DataView stays null. Loaded_View starts
            // another refresh once the grid exists.
            if (this._dataGrid == null)
            {
                return;
            }
            this._dataGrid.Columns.Clear();

            if (dataTableView == null)
            {
                return;
            }

            // Columns are offered in the primary table's order. A column is shown only when the
            // table view includes it and its read access value is no greater than the current
            // user's role.
            for (int i = 0; i < dataTableView.DataTablePrimary.Columns.Count; i++)
            {
                IColumnSchema columnSchema = dataTableView.DataTablePrimary.Columns[i];

                if (dataTableView.Columns.Contains(columnSchema.ColumnIdentifier) && columnSchema.ValueSecurityAccess.ReadAccess <= Global.Core.Security.SecurityManagerApplication.CurrentUser.Role)
                {
                    DataGridTextColumn dataGridTextColumnHHO = new DataGridTextColumn();

                    //poner un _ del nombre de la columna por dos _ __ sino no la muestra
                    string temp = columnSchema.ColumnIdentifier.ColumnName;
                    // Example: a column named A_B gets the header A__B.
                    temp = temp.Replace("_", "__");

                    dataGridTextColumnHHO.Header = temp;
                    // The binding index is the column's position in the primary table, not in the
                    // grid. If primary columns 0 and 2 are shown, the second grid column binds to
                    // "[2]".
                    Binding binding = new Binding(string.Format("[{0}]", i));
                    dataGridTextColumnHHO.Binding = binding;
                    this._dataGrid.Columns.Add(dataGridTextColumnHHO);
                }
            }

            // Rows are published only after all columns exist.
            this._dataView = rows;
            FirePropertyChanged("DataView");
        }

        #endregion
        #endregion
    }
}
