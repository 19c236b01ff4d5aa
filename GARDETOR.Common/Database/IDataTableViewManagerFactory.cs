/*
 * Creates a named view manager over a given IDataTable.
 */
namespace GARDETOR.Common.Database
{
    public interface IDataTableViewManagerFactory
    {
        IDataTableViewManager Create(IDataTable dataTable, string dataTableViewName);
    }
}
