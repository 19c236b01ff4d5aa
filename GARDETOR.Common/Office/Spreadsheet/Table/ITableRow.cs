/*
 * Declares a table row that knows its row number in the sheet and can be read or written by
 * spreadsheet column schema.
 */
namespace GARDETOR.Common.Office.Spreadsheet.Table
{
  public interface ITableRow : GARDETOR.Common.Database.IDataRow
  {
    int ExcelRowNumber { get; }

    object this[ITableColumnSchema tableColumn] { get; set; }

    ITableColumnSchemaCollection ColumnSchemas { get; }
  }
}
