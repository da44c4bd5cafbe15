// Part of the Aspose.Cells stand-in (no such type in the real library): writes a workbook as HTML pages the
// way Excel's "web page" export lays them out. Beside "NAME.html" it makes the folder "NAME_files" with
// "stylesheet.css", "tabstrip.htm" (one link to each sheet's page, named by the sheet) and "sheet001.htm" ...
// (each sheet's cells as a table, its "html" element marked dir="rtl" for a right-to-left sheet). Cells show
// their formatted values; merged cells span; comments follow their cell's text when asked for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using NPOI.SS.UserModel;

namespace Aspose.Cells
{
    internal class WorkbookHtmlWriter
    {
        private readonly IWorkbook _workbook;
        private readonly HtmlSaveOptions _options;
        private readonly DataFormatter _formatter = new DataFormatter(CultureInfo.InvariantCulture);

        public WorkbookHtmlWriter(IWorkbook workbook, HtmlSaveOptions options)
        {
            _workbook = workbook;
            _options = options;
        }

        public void Write(string fileName)
        {
            var folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            var filesFolderName = Path.GetFileNameWithoutExtension(fileName) + "_files";
            var filesFolder = Path.Combine(folder, filesFolderName);
            Directory.CreateDirectory(filesFolder);

            // The stylesheet is the same for every workbook. Cell fonts, fills, borders and
            // alignment are not carried into the pages, as they are in Aspose.Cells' HTML export.
            var css = new StringBuilder();
            css.AppendLine("table { border-collapse: collapse; table-layout: fixed; }");
            css.AppendLine("td { padding: 0 3px; vertical-align: bottom; white-space: pre-wrap; overflow: hidden; }");
            css.AppendLine(_options.ExportGridLines ? "td { border: 1px solid #d4d4d4; }" : "td { border: none; }");
            css.AppendLine(".comment { display: block; font-size: smaller; color: #555; }");
            File.WriteAllText(Path.Combine(filesFolder, "stylesheet.css"), css.ToString(), Encoding.UTF8);

            var pages = new List<Tuple<string, string>>();
            for (var s = 0; s < _workbook.NumberOfSheets; s++)
            {
                if (!_options.ExportHiddenWorksheet && _workbook.IsSheetHidden(s))
                {
                    continue;
                }
                var sheet = _workbook.GetSheetAt(s);
                var page = "sheet" + (pages.Count + 1).ToString("000", CultureInfo.InvariantCulture) + ".htm";
                File.WriteAllText(Path.Combine(filesFolder, page), SheetPage(sheet), Encoding.UTF8);
                pages.Add(Tuple.Create(sheet.SheetName, page));
            }

            var tabstrip = new StringBuilder(Page(string.Empty));
            foreach (var page in pages)
            {
                tabstrip.AppendLine("<a href=\"" + page.Item2 + "\" target=\"frSheet\">" + WebUtility.HtmlEncode(page.Item1) + "</a>");
            }
            File.WriteAllText(Path.Combine(filesFolder, "tabstrip.htm"), tabstrip.Append(EndPage()).ToString(), Encoding.UTF8);

            var main = new StringBuilder(Page(string.Empty));
            foreach (var page in pages)
            {
                main.AppendLine("<iframe name=\"frSheet\" src=\"" + filesFolderName + "/" + page.Item2 + "\" title=\"" + WebUtility.HtmlEncode(page.Item1) + "\"></iframe>");
            }
            File.WriteAllText(fileName, main.Append(EndPage()).ToString(), Encoding.UTF8);
        }

        private string SheetPage(ISheet sheet)
        {
            var html = new StringBuilder(Page(sheet.IsRightToLeft ? " dir=\"rtl\"" : string.Empty));
            var columnCount = Workbook.ColumnCount(sheet);
            var rows = Workbook.Rows(sheet).ToDictionary(r => r.RowNum);
            var lastRow = rows.Count == 0 ? -1 : rows.Keys.Max();
            var merged = Enumerable.Range(0, sheet.NumMergedRegions).Select(sheet.GetMergedRegion).ToList();
            var removeColumns = _options.HiddenColDisplayType == HtmlHiddenColDisplayType.Remove;
            var removeRows = _options.HiddenRowDisplayType == HtmlHiddenRowDisplayType.Remove;

            html.AppendLine("<table>");
            for (var c = 0; c < columnCount; c++)
            {
                if (sheet.IsColumnHidden(c))
                {
                    if (!removeColumns)
                    {
                        html.AppendLine("<col style=\"display:none\" />");
                    }
                    continue;
                }
                var width = sheet.GetColumnWidth(c) * 7 / 256;
                html.AppendLine("<col style=\"width:" + width.ToString(CultureInfo.InvariantCulture) + "px\" />");
            }
            for (var r = 0; r <= lastRow; r++)
            {
                rows.TryGetValue(r, out var row);
                var hidden = row != null && row.ZeroHeight;
                if (hidden && removeRows)
                {
                    continue;
                }
                html.AppendLine(hidden ? "<tr style=\"display:none\">" : "<tr>");
                for (var c = 0; c < columnCount; c++)
                {
                    if (sheet.IsColumnHidden(c) && removeColumns)
                    {
                        continue;
                    }
                    var region = merged.FirstOrDefault(m => m.IsInRange(r, c));
                    if (region != null && (region.FirstRow != r || region.FirstColumn != c))
                    {
                        continue;
                    }
                    var spans = region == null
                        ? string.Empty
                        : " rowspan=\"" + (region.LastRow - region.FirstRow + 1) + "\" colspan=\"" + (region.LastColumn - region.FirstColumn + 1) + "\"";
                    var hiddenCell = sheet.IsColumnHidden(c) ? " style=\"display:none\"" : string.Empty;
                    html.Append("<td" + spans + hiddenCell + ">");
                    var cell = row?.GetCell(c);
                    if (cell != null)
                    {
                        html.Append(WebUtility.HtmlEncode(CellText(cell)).Replace("\n", "<br />"));
                        var comment = _options.IsExportComments ? cell.CellComment?.String?.String : null;
                        if (!string.IsNullOrEmpty(comment))
                        {
                            html.Append("<span class=\"comment\">" + WebUtility.HtmlEncode(comment) + "</span>");
                        }
                    }
                    html.AppendLine("</td>");
                }
                html.AppendLine("</tr>");
            }
            html.AppendLine("</table>");
            return html.Append(EndPage()).ToString();
        }

        /// <summary>
        /// A formula shows the value it was last worked out to, as the workbook holds it.
        /// </summary>
        private string CellText(ICell cell)
        {
            if (cell.CellType != CellType.Formula)
            {
                return _formatter.FormatCellValue(cell);
            }
            switch (cell.CachedFormulaResultType)
            {
                case CellType.Numeric:
                    return _formatter.FormatRawCellContents(cell.NumericCellValue, cell.CellStyle.DataFormat, cell.CellStyle.GetDataFormatString());
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue ? "TRUE" : "FALSE";
                case CellType.Error:
                    return FormulaError.ForInt(cell.ErrorCellValue).String;
                default:
                    return string.Empty;
            }
        }

        private static string Page(string direction)
        {
            return "<!DOCTYPE html>\r\n<html" + direction + ">\r\n<head>\r\n<meta charset=\"utf-8\" />\r\n" +
                   "<link rel=\"stylesheet\" href=\"stylesheet.css\" />\r\n</head>\r\n<body>\r\n";
        }

        private static string EndPage()
        {
            return "</body>\r\n</html>\r\n";
        }
    }
}
