/*
 * Declares a cell range holding a table that can be written back to the sheet. Store writes every
 * column or only the given ones, together with a list of content types.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Office.Spreadsheet.Table
{
  /// <summary>
  /// Raised during storing with the range, the reason, the column, the row number and the value.
  /// The only reason defined is a DateTime value.
  /// </summary>
  public delegate void TableRangeStoreEvent(ITableRange tableRange, TableRangeStoreEventReason reason, GARDETOR.Common.Database.Schema.IColumnSchema column, int rowNumber, object value);

  public enum TableRangeStoreEventReason
  {
    ValueTypeDateTime
  }

  public interface ITableRange : IRange, GARDETOR.Common.Database.IDataTableViewManager
  {
    DateTime DateForTimeSymbolizing { get; }

    event TableRangeStoreEvent OnTableRangeStoreEvent;

    void Store(IList<ColumnContentType> contentTypesToStore);
    void Store(IEnumerable<GARDETOR.Common.Database.Schema.IColumnSchema> columnsToStore, IList<ColumnContentType> contentTypesToStore);

    ITable Table { get; }
  }
}
