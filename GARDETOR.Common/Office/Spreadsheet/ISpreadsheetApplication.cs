/*
 * Declares a disposable spreadsheet application that exposes its collection of documents.
 */
namespace GARDETOR.Common.Office.Spreadsheet
{
  public interface ISpreadsheetApplication : IOfficeApplication, GARDETOR.Common.Core.IBasic, System.IDisposable
  {
    ISpreadsheetDocumentCollection Documents { get; }
  }  
}
