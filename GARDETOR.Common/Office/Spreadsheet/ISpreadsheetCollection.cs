/*
 * Declares a document's worksheets as an enumerable, indexed collection that can be checked by
 * name and grown with a new named sheet.
 */
using System.Collections.Generic;
using System.Collections;

namespace GARDETOR.Common.Office.Spreadsheet
{
  public interface ISpreadsheetCollection : IEnumerable
  {
    ISpreadsheet AddNew(string spreadsheetName);
    bool Contains(string spreadsheetName);
    int Count { get; }
    ISpreadsheet this[int index] { get; }
  }
}
