/*
 * Declares a spreadsheet document with its worksheets, its current worksheet and whether edit mode
 * is active.
 */
namespace GARDETOR.Common.Office.Spreadsheet
{
  public interface ISpreadsheetDocument : IOfficeDocument, GARDETOR.Common.Core.IBasic
  {
    ISpreadsheet CurrentSpreadsheet { get; }

    bool EditModeActive { get; }

    ISpreadsheetCollection Spreadsheets { get; }
  }
}
