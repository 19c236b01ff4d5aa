/*
 * Lists what a table column can hold: values only, a mix, or the same formula in every cell.
 */
namespace GARDETOR.Common.Office.Spreadsheet.Table
{
  public enum ColumnContentType
  {
    ValuesOnly,
    Mixed,
    EqualFormulaInEveryCell
  }
}
