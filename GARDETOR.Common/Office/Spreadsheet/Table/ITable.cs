/*
 * Declares a spreadsheet table that is at once a data table and its own schema, with its own typed
 * rows.
 */
using System.Collections;
using System.Collections.Generic;

namespace GARDETOR.Common.Office.Spreadsheet.Table
{
  public interface ITable : GARDETOR.Common.Database.IDataTable, GARDETOR.Common.Database.Schema.ITableSchema
  {
    /// <summary>
    /// A row is created either from a template or as a copy of an existing row together with the
    /// given data source columns.
    /// </summary>
    ITableRow CreateRow(GARDETOR.Common.Database.IDataRowTemplate template);
    ITableRow CreateRow(ITableRow dataRowToCopy, IEnumerable dataSourceColumns);

    ITableRowCollection Rows { get; }
  }
}
