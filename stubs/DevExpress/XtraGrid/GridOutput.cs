// Printing and export of a grid view's rows (stand-in for DevExpress' printing system and exporters): the visible columns'
// captions, then a line per row (all rows, or the selected ones with OptionsPrint.PrintSelectedRowsOnly) with the cells'
// texts. Printing draws pictures in their cells; .csv is comma-separated UTF-8 text, .xlsx an Office Open XML workbook with
// one sheet, .xls an Excel 2003 XML (SpreadsheetML) workbook.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>A print document of a view's rows.</summary>
    internal static class GridPrint
    {
        public static PrintDocument CreateDocument(GridView view)
        {
            List<GridColumn> columns = view.VisibleColumns;
            List<int> rows = view.OutputRows().ToList();
            int next = 0;
            PrintDocument document = new PrintDocument { DocumentName = string.IsNullOrEmpty(view.Name) ? "Grid" : view.Name };
            document.BeginPrint += (sender, e) => next = 0;
            document.PrintPage += (sender, e) =>
            {
                Rectangle margins = e.MarginBounds;
                Font font = view.GridControl?.Font ?? Control.DefaultFont;
                float total = Math.Max(1, columns.Sum(c => c.ShownWidth));
                float[] widths = columns.Select(c => margins.Width * c.ShownWidth / total).ToArray();
                float lineHeight = font.GetHeight(e.Graphics) + 4;
                float y = margins.Top;
                using (Font bold = new Font(font, FontStyle.Bold))
                using (StringFormat format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter })
                {
                    if (!view.OptionsPrint.AllowMultilineHeaders)
                    {
                        format.FormatFlags = StringFormatFlags.NoWrap;
                    }
                    float headerHeight = view.OptionsPrint.AllowMultilineHeaders ? lineHeight * 2 : lineHeight;
                    float x = margins.Left;
                    for (int i = 0; i < columns.Count; i++)
                    {
                        e.Graphics.DrawString(columns[i].Caption ?? columns[i].FieldName, bold, Brushes.Black, new RectangleF(x, y, widths[i], headerHeight), format);
                        x += widths[i];
                    }
                    y += headerHeight;
                    e.Graphics.DrawLine(Pens.Black, margins.Left, y, margins.Right, y);
                    format.FormatFlags = StringFormatFlags.NoWrap;
                    while (next < rows.Count && y + lineHeight <= margins.Bottom)
                    {
                        x = margins.Left;
                        for (int i = 0; i < columns.Count; i++)
                        {
                            RectangleF cell = new RectangleF(x, y + 2, widths[i], lineHeight - 2);
                            Image image = view.GetCellValue(rows[next], columns[i]) as Image;
                            if (image != null)
                            {
                                float side = Math.Min(cell.Height, cell.Width);
                                e.Graphics.DrawImage(image, cell.X, cell.Y, side, side);
                            }
                            else
                            {
                                e.Graphics.DrawString(view.GetDisplayText(rows[next], columns[i]), font, Brushes.Black, cell, format);
                            }
                            x += widths[i];
                        }
                        y += lineHeight;
                        next++;
                    }
                }
                e.HasMorePages = next < rows.Count;
            };
            return document;
        }
    }

    /// <summary>Writes a view's rows to a file.</summary>
    internal static class GridExport
    {
        public static void ToCsv(GridView view, string path)
        {
            StringBuilder text = new StringBuilder();
            foreach (List<object> line in Lines(view))
            {
                text.Append(string.Join(",", line.Select(v => Quote(Text(v))))).Append("\r\n");
            }
            File.WriteAllText(path, text.ToString(), new UTF8Encoding(true));
        }

        public static void ToXlsx(GridView view, string path)
        {
            StringBuilder sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
                + "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            int rowNumber = 1;
            foreach (List<object> line in Lines(view))
            {
                sheet.Append("<row r=\"").Append(rowNumber).Append("\">");
                for (int i = 0; i < line.Count; i++)
                {
                    string reference = ColumnName(i) + rowNumber;
                    if (IsNumber(line[i]))
                    {
                        sheet.Append("<c r=\"").Append(reference).Append("\"><v>").Append(Convert.ToString(line[i], CultureInfo.InvariantCulture)).Append("</v></c>");
                    }
                    else
                    {
                        sheet.Append("<c r=\"").Append(reference).Append("\" t=\"inlineStr\"><is><t xml:space=\"preserve\">")
                            .Append(SecurityElement.Escape(Text(line[i]))).Append("</t></is></c>");
                    }
                }
                sheet.Append("</row>");
                rowNumber++;
            }
            sheet.Append("</sheetData></worksheet>");

            if (File.Exists(path))
            {
                File.Delete(path);
            }
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                Write(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
                    + "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
                    + "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>"
                    + "</Types>");
                Write(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
                    + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/>"
                    + "</Relationships>");
                Write(zip, "xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
                    + "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">"
                    + "<sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Write(zip, "xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
                    + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/>"
                    + "</Relationships>");
                Write(zip, "xl/worksheets/sheet1.xml", sheet.ToString());
            }
        }

        /// <summary>
        /// DevExpress' XLS export writes a binary Excel 97-2003 (BIFF8) workbook, while this stub
        /// writes SpreadsheetML text into the .xls file.
        /// </summary>
        public static void ToXls(GridView view, string path)
        {
            StringBuilder book = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><?mso-application progid=\"Excel.Sheet\"?>"
                + "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">"
                + "<Worksheet ss:Name=\"Sheet1\"><Table>");
            foreach (List<object> line in Lines(view))
            {
                book.Append("<Row>");
                foreach (object value in line)
                {
                    book.Append("<Cell><Data ss:Type=\"").Append(IsNumber(value) ? "Number" : "String").Append("\">")
                        .Append(IsNumber(value) ? Convert.ToString(value, CultureInfo.InvariantCulture) : SecurityElement.Escape(Text(value)))
                        .Append("</Data></Cell>");
                }
                book.Append("</Row>");
            }
            book.Append("</Table></Worksheet></Workbook>");
            File.WriteAllText(path, book.ToString(), new UTF8Encoding(false));
        }

        /// <summary>The captions, then the rows: numbers as they are, other cells as their texts (images as empty text).</summary>
        private static IEnumerable<List<object>> Lines(GridView view)
        {
            List<GridColumn> columns = view.VisibleColumns;
            yield return columns.Select(c => (object)(c.Caption ?? c.FieldName)).ToList();
            foreach (int row in view.OutputRows())
            {
                yield return columns.Select(c =>
                {
                    object value = view.GetCellValue(row, c);
                    return IsNumber(value) ? value : view.GetDisplayText(row, c);
                }).ToList();
            }
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float;
        }

        private static string Text(object value)
        {
            return Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
        }

        private static string Quote(string text)
        {
            return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
        }

        /// <summary>The sheet column name of a position: 0 A, 25 Z, 26 AA.</summary>
        private static string ColumnName(int index)
        {
            string name = string.Empty;
            for (index++; index > 0; index = (index - 1) / 26)
            {
                name = (char)('A' + (index - 1) % 26) + name;
            }
            return name;
        }

        private static void Write(ZipArchive zip, string name, string content)
        {
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write(content);
            }
        }
    }
}
