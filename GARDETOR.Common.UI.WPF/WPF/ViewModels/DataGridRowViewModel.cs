/*
 * Wraps one data row for a data grid, adding a selection flag that the view can bind to. The
 * indexer reads cells straight from the wrapped row, so replacing DataRow changes what every index
 * returns.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{    
    public class DataGridRowViewModel : AViewModel
    {
        private IDataTableViewManager _dataTableViewManager;
        private bool _isSelected;

        public object this[int index]
        {
            get
            {
                return DataRow[index];
            }
        }

        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                // Raising the change only on a real change keeps repeated writes of the same value
                // from notifying the grid again.
                if (this._isSelected.Equals(value))
                    return;

                this._isSelected = value;
                this.FirePropertyChanged("IsSelected");
            }
        }

        public IDataRow DataRow { get; set; }

        public DataGridRowViewModel(IDataRow dataRow, IDataTableViewManager dataTableViewManager, IBasicFrame basicFrame)
            : base(basicFrame)
        {
            this.DataRow = dataRow;
            this._dataTableViewManager = dataTableViewManager;
        }
    }
}
