namespace GARDETOR.Common.Office.Spreadsheet.Table
{
  /// <summary>
  /// The column schemas of a spreadsheet table.
  /// </summary>
  public interface ITableColumnSchemaCollection : GARDETOR.Common.Database.Schema.IColumnSchemaCollection
  {
  }
}
