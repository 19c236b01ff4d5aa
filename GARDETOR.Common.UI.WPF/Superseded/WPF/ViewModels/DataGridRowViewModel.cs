/*
 * Wraps one data row for the grid: the indexer exposes its cells to the column bindings, and
 * IsSelected mirrors whether the manager's selection contains the row.
 */
namespace GARDETOR.Common.UI.WPF.ViewModels
{
    using GARDETOR.Common.Core;
    using GARDETOR.Common.Database;


    public class DataGridRowViewModel : AViewModel
    {
        private IDataTableViewManager _dataTableViewManager;


        public object this[int index]
        {
            get { return DataRow[index]; }
        }

        public bool IsSelected
        {
            get;
            set;
        }

        public IDataRow DataRow
        {
            get;
            set;
        }

        public DataGridRowViewModel(IDataRow dataRow, IDataTableViewManager dataTableViewManager, IBasicFrame basicFrame) : base(basicFrame)
        {
            DataRow = dataRow;
            _dataTableViewManager = dataTableViewManager;
            // Subscribing and then calling the handler once gives IsSelected its initial value
            // from SelectedRowsReadOnly.
            _dataTableViewManager.OnSelectionChanged += _dataTableViewManager_OnSelectionChanged;
            _dataTableViewManager_OnSelectionChanged(_dataTableViewManager, _dataTableViewManager.SelectedRowsReadOnly);
        }

        private void _dataTableViewManager_OnSelectionChanged(IDataTableViewManager dataTableViewManager, ISelectionSet selectionSet)
        {
            SetIsSelected(selectionSet.Contains(DataRow));
        }

        private void SetIsSelected(bool isSelected)
        {
            // Notifies only on a real change; assigning IsSelected directly raises no
            // notification.
            if (IsSelected.Equals(isSelected))
                return;
            IsSelected = isSelected;
            FirePropertyChanged("IsSelected");
        }
    }
}
