namespace GARDETOR.Common.Office.Spreadsheet.Table
{
  /// <summary>
  /// The rows of a spreadsheet table.
  /// </summary>
  public interface ITableRowCollection : GARDETOR.Common.Database.IDataRowCollection
  {
  }
}
