using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;
using System.Collections;
using System.Collections.Generic;

namespace GARDETOR.Common.Database
{
   /// <summary>
   /// Concrete view that passes every argument to the base unchanged. The base rules apply: the row
   /// source and alias list must not be null, and each alias must resolve in the view's columns.
   /// </summary>
   class DataTableView : ADataTableView
   {
      /// <summary> Initializes a new instance of the <see cref="DataTableView"/> class. </summary>
      /// <param name="basicFrame"> The underlying basic frame. </param>
      /// <param name="basePrimaryDataTable"> The primary table underlying the <see cref="DataTableView"/> instance. </param>
      /// <param name="baseLinkedDataTables"> The collection of linked tables underlying the <see cref="DataTableView"/> instance. </param>
      /// <param name="dataRowSource"> Can be primary table or compound result set </param>
      /// <param name="columns"> Collection of column identifiers underlying the <see cref="DataTableView"/> instance. </param>
      /// <param name="rowAliasColumns"> Collection of rowAlias column identifiers underlying the <see cref="DataTableView"/> instance. </param>
      /// <param name="viewName"> The view name underlying the <see cref="DataTableView"/> instance. </param>
      public DataTableView(IBasicFrame basicFrame, IDataTable basePrimaryDataTable, IEnumerable baseLinkedDataTables,
                           IDataRowSource dataRowSource,
                           List<IColumnIdentifier> columns, List<IColumnIdentifier> rowAliasColumns,
                           string viewName)
         : base(basicFrame, basePrimaryDataTable, baseLinkedDataTables, dataRowSource, columns, rowAliasColumns, viewName) { }
   }  
}
