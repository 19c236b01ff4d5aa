/*
 * Instantiable view manager that only passes its table view to the base constructor.
 */
namespace GARDETOR.Common.Database
{
   class DataTableViewManager : ADataTableViewManager
   {
      public DataTableViewManager(ADataTableView dataTableView)            
         :base(dataTableView)
      {
         
      }
   }
}
