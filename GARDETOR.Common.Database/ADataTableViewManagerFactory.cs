using GARDETOR.Common.Database.Schema;
using System.Collections;
using System.Collections.Generic;

namespace GARDETOR.Common.Database
{
   /// <summary> A partial implementation of the <see cref="IDataTableViewManagerFactory"></see> interface. </summary>
   public abstract class ADataTableViewManagerFactory : IDataTableViewManagerFactory
   {
      public virtual IDataTableViewManager Create(IDataTable dataTable, string dataTableViewName)
      {
       List<IColumnIdentifier> columns = new List<IColumnIdentifier>();
       // Columns is enumerated as column schemas, so each item contributes its IColumnIdentifier.
       foreach (IColumnSchema columnSchema in (IEnumerable)dataTable.Columns)
       {
         columns.Add(columnSchema.ColumnIdentifier);
       }

         List<IColumnIdentifier> rowAliasColumns = new List<IColumnIdentifier>();
          // PrimaryKey must not be null here, or the foreach throws. Every primary key column
          // becomes a row alias column.
          foreach (IColumnSchema primaryKeyColumn in dataTable.PrimaryKey)
         {
            rowAliasColumns.Add(primaryKeyColumn.ColumnIdentifier);
         }

         // The table serves as both primary table and row source, with no linked tables. The view
         // takes the table's frame.
         return new DataTableViewManager(new DataTableView(dataTable.BasicFrame, dataTable, null, dataTable, columns, rowAliasColumns, dataTableViewName));
      }
   }
}
