/*
 * Handler for IDataTableViewManager.OnSelectionChanged, passing the manager and a selection set.
 */
namespace GARDETOR.Common.Database
{
    public delegate void SelectionChanged(IDataTableViewManager dataTableViewManager, ISelectionSet selectionSet);
}
