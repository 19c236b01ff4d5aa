/*
 * Extends a database column schema with spreadsheet details: whether its data type is General,
 * what content the column holds, and its formula.
 */
using GARDETOR.Common.Database;

namespace GARDETOR.Common.Office.Spreadsheet.Table
{
  public interface ITableColumnSchema : GARDETOR.Common.Database.Schema.IColumnSchema
  {
    bool DataTypeIsGeneral { get; }
    ColumnContentType ColumnContentType { get; }

    string Formula { get; }
  }
}
