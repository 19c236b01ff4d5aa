/*
 * Declares an application's spreadsheet documents as an enumerable, indexed collection, where
 * OpenDocument takes a file path and returns the document.
 */
using System.Collections;

namespace GARDETOR.Common.Office.Spreadsheet
{
  public interface ISpreadsheetDocumentCollection : IEnumerable, GARDETOR.Common.Core.IBasic
  {
    int Count { get; }
    ISpreadsheetDocument this[int index] { get; }
    ISpreadsheetDocument OpenDocument(GARDETOR.Common.Core.FileSystem.IFilePath documentPath);
  }
}
