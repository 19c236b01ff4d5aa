using System.Collections.Generic;
using GARDETOR.Common.Database;
using GARDETOR.Common.UI.ViewModels;
using GARDETOR.Global.Core.Threading;

namespace GARDETOR.Common.UI.WPF.ViewModels {
    /// <summary>
    /// Method delegate for a DataGridViewModel, that fires when the DataView of the grid is changed
    /// </summary>
    /// <param name="sender">Sender of the change event (a DataGridViewModel)</param>
    /// <param name="dataView">New DataView</param>
    public delegate void ADataGridViewModelDataViewChanged(ADataGridViewModel sender, List<DataGridRowViewModel> dataView);

    /// <summary>
    /// Method delegate for a DataGridViewModel, that fires when the dataTableViewManager is changed
    /// </summary>
    /// <param name="sender">Sender of the change event (a DataGridViewModel)</param>
    /// <param name="dataTableViewManager">New DataTableViewManager</param>
    public delegate void ADataGridViewModelDataTableViewManagerChanged(ADataGridViewModel sender, IDataTableViewManager dataTableViewManager);

    /// <summary>
    /// Method delegate for a DataGridViewModel, that fires when the highlighted field is changed
    /// </summary>
    /// <param name="sender">Sender of the change event (a DataGridViewModel)</param>
    /// <param name="highlighted">New List of highlighted rows</param>
    public delegate void ADataGridViewModelHighlightedChanged(ADataGridViewModel sender, List<DataGridRowViewModel> highlighted);
}
