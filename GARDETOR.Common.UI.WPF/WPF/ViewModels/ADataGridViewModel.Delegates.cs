/*
 * Callback signatures that ADataGridViewModel uses to report row clicks and double-clicks, a
 * change of data table view manager, and the highlighted rows or data view. Each callback passes
 * the grid view model as sender together with the affected data.
 */
using System.Collections.Generic;
using GARDETOR.Common.Database;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public delegate void ADataGridViewModelDataGridRowDoubleClicked(ADataGridViewModel sender, DataGridRowViewModel dataGridRow);

    public delegate void ADataGridViewModelDataGridRowClicked(ADataGridViewModel sender, DataGridRowViewModel dataGridRow);

    public delegate void ADataGridViewModelDataTableViewManagerChanged(ADataGridViewModel sender, IDataTableViewManager dataTableViewManager);

    public delegate void ADataGridViewModelHighlightedChanged(ADataGridViewModel sender, List<DataGridRowViewModel> highlighted);

    public delegate void ADataGridViewModelDataViewChanged(ADataGridViewModel sender, List<DataGridRowViewModel> dataView);
}
