/*
 * Describes one worksheet: its name, the document it belongs to, its cells and its edit state. It
 * also offers ways to locate, bound or insert a rectangular block of cells, which is then handled
 * as an ITableRange. UsedCells sits beside the full Cells collection.
 */
namespace GARDETOR.Common.Office.Spreadsheet
{
  public interface ISpreadsheet
  {
    ICellCollection Cells { get; }

    bool Editable { get; }
    bool EditModeActive { get; }

    /// <summary>
    /// Only the top-left corner is given, either as column and row IDs or as a cell, so where the
    /// block ends is left to the implementation.
    /// </summary>
    GARDETOR.Common.Office.Spreadsheet.Table.ITableRange FindTableRange(object firstColumnID, object firstRowID, System.Collections.Generic.IEnumerable<string> primaryKey);
    GARDETOR.Common.Office.Spreadsheet.Table.ITableRange FindTableRange(ICell cellTopLeft, System.Collections.Generic.IEnumerable<string> primaryKey);
    /// <summary>
    /// Unlike FindTableRange, both corners are given, so the caller fixes the block's extent.
    /// </summary>
    GARDETOR.Common.Office.Spreadsheet.Table.ITableRange GetTableRange(object firstColumnID, object lastColumnID, object firstRowID, object lastRowID, System.Collections.Generic.IEnumerable<string> primaryKey);
    GARDETOR.Common.Office.Spreadsheet.Table.ITableRange GetTableRange(ICell cellTopLeft, ICell cellBottomRight, System.Collections.Generic.IEnumerable<string> primaryKey);
    /// <summary>
    /// Writes a data table, or only a table schema, starting at the given top-left position,
    /// together with an overwrite flag.
    /// </summary>
    GARDETOR.Common.Office.Spreadsheet.Table.ITableRange InsertTable(GARDETOR.Common.Database.IDataTable table, object columnID, object rowID, bool overwrite);
    GARDETOR.Common.Office.Spreadsheet.Table.ITableRange InsertTable(GARDETOR.Common.Database.IDataTable table, ICell cellTopLeft, bool overwrite);
    GARDETOR.Common.Office.Spreadsheet.Table.ITableRange InsertTable(GARDETOR.Common.Database.Schema.ITableSchema tableSchema, ICell cellTopLeft, bool overwrite);

    string Name { get; }
    ISpreadsheetDocument SpreadsheetDocument { get; }
    ICellCollection UsedCells { get; }
  }
}
