// Stand-in for Aspose.Cells' Workbook: loads an Excel workbook (.xls/.xlt binary or .xlsx/.xltx/.xlsm Open
// XML) through NPOI and saves it. An Open XML workbook saved as another Open XML type keeps all its content
// (DocumentFormat.OpenXml changes its type); a conversion between binary and Open XML carries the sheets,
// cell values, formulas, number formats, column widths, hidden rows, columns and sheets, and merged cells.
// HTML is written as the folder of pages that Excel's "web page" export makes (see WorkbookHtmlWriter).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public class Workbook : IDisposable
    {
        private readonly byte[] _content;
        private readonly IWorkbook _workbook;

        public Workbook(string file)
        {
            _content = File.ReadAllBytes(file);
            // Only the formats NPOI's WorkbookFactory reads can be loaded here. Aspose.Cells'
            // Workbook also opens other formats, such as CSV, which this factory rejects.
            _workbook = WorkbookFactory.Create(new MemoryStream(_content));
            var worksheets = new List<Worksheet>();
            for (var i = 0; i < _workbook.NumberOfSheets; i++)
            {
                worksheets.Add(new Worksheet(_workbook.GetSheetAt(i)));
            }
            Worksheets = new WorksheetCollection(worksheets);
        }

        public WorksheetCollection Worksheets { get; }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            Save(fileName, saveFormat == SaveFormat.Html ? new HtmlSaveOptions() : new FormatOnly(saveFormat));
        }

        public void Save(string fileName, SaveOptions saveOptions)
        {
            switch (saveOptions.SaveFormat)
            {
                case SaveFormat.Xlsx:
                    File.WriteAllBytes(fileName, ToOpenXml(SpreadsheetDocumentType.Workbook));
                    break;
                case SaveFormat.Xltx:
                    File.WriteAllBytes(fileName, ToOpenXml(SpreadsheetDocumentType.Template));
                    break;
                case SaveFormat.Xlsm:
                    File.WriteAllBytes(fileName, ToOpenXml(SpreadsheetDocumentType.MacroEnabledWorkbook));
                    break;
                case SaveFormat.Excel97To2003:
                    File.WriteAllBytes(fileName, _workbook is HSSFWorkbook ? _content : Write(CopyTo(new HSSFWorkbook())));
                    break;
                default:
                    new WorkbookHtmlWriter(_workbook, saveOptions as HtmlSaveOptions ?? new HtmlSaveOptions()).Write(fileName);
                    break;
            }
        }

        /// <summary>
        /// Nothing is released here, unlike Aspose.Cells, whose Dispose frees the workbook's
        /// resources. The stub holds only the file's bytes and the NPOI workbook in memory.
        /// </summary>
        public void Dispose()
        {
        }

        private byte[] ToOpenXml(SpreadsheetDocumentType type)
        {
            var package = _workbook is XSSFWorkbook ? _content : Write(CopyTo(new XSSFWorkbook()));
            using (var stream = new MemoryStream())
            {
                stream.Write(package, 0, package.Length);
                using (var document = SpreadsheetDocument.Open(stream, true))
                {
                    if (document.DocumentType != type)
                    {
                        document.ChangeDocumentType(type);
                    }
                }
                return stream.ToArray();
            }
        }

        private static byte[] Write(IWorkbook workbook)
        {
            var stream = new MemoryStream();
            workbook.Write(stream);
            return stream.ToArray();
        }

        private IWorkbook CopyTo(IWorkbook target)
        {
            var version = target is HSSFWorkbook ? NPOI.SS.SpreadsheetVersion.EXCEL97 : NPOI.SS.SpreadsheetVersion.EXCEL2007;
            var maxRows = version.MaxRows;
            var maxColumns = version.MaxColumns;
            var styles = new Dictionary<string, ICellStyle>();
            var dataFormat = target.CreateDataFormat();
            for (var s = 0; s < _workbook.NumberOfSheets; s++)
            {
                var source = _workbook.GetSheetAt(s);
                var sheet = target.CreateSheet(source.SheetName);
                sheet.IsRightToLeft = source.IsRightToLeft;
                if (_workbook.IsSheetHidden(s))
                {
                    target.SetSheetHidden(s, SheetState.Hidden);
                }
                for (var c = 0; c < Math.Min(ColumnCount(source), maxColumns); c++)
                {
                    sheet.SetColumnWidth(c, Math.Min(source.GetColumnWidth(c), 255 * 256));
                    sheet.SetColumnHidden(c, source.IsColumnHidden(c));
                }
                foreach (IRow sourceRow in Rows(source).Where(r => r.RowNum < maxRows))
                {
                    var row = sheet.CreateRow(sourceRow.RowNum);
                    row.Height = sourceRow.Height;
                    row.ZeroHeight = sourceRow.ZeroHeight;
                    foreach (var sourceCell in sourceRow.Cells.Where(c => c.ColumnIndex < maxColumns))
                    {
                        CopyCell(sourceCell, row.CreateCell(sourceCell.ColumnIndex), target, dataFormat, styles);
                    }
                }
                foreach (var region in Enumerable.Range(0, source.NumMergedRegions).Select(source.GetMergedRegion))
                {
                    if (region.LastRow < maxRows && region.LastColumn < maxColumns)
                    {
                        sheet.AddMergedRegion(new CellRangeAddress(region.FirstRow, region.LastRow, region.FirstColumn, region.LastColumn));
                    }
                }
            }
            return target;
        }

        private static void CopyCell(ICell source, ICell cell, IWorkbook target, IDataFormat dataFormat, Dictionary<string, ICellStyle> styles)
        {
            var format = source.CellStyle?.GetDataFormatString();
            if (!string.IsNullOrEmpty(format) && format != "General")
            {
                if (!styles.TryGetValue(format, out var style))
                {
                    style = target.CreateCellStyle();
                    style.DataFormat = dataFormat.GetFormat(format);
                    styles[format] = style;
                }
                cell.CellStyle = style;
            }
            switch (source.CellType)
            {
                case CellType.Formula:
                    try
                    {
                        cell.SetCellFormula(source.CellFormula);
                    }
                    catch (Exception)
                    {
                        // A formula the other format cannot hold is dropped; its last value stays.
                    }
                    // On a formula cell this sets the value last worked out for it.
                    CopyValue(source, source.CachedFormulaResultType, cell);
                    break;
                default:
                    CopyValue(source, source.CellType, cell);
                    break;
            }
        }

        private static void CopyValue(ICell source, CellType type, ICell cell)
        {
            switch (type)
            {
                case CellType.Numeric:
                    cell.SetCellValue(source.NumericCellValue);
                    break;
                case CellType.String:
                    cell.SetCellValue(source.StringCellValue);
                    break;
                case CellType.Boolean:
                    cell.SetCellValue(source.BooleanCellValue);
                    break;
                case CellType.Error:
                    cell.SetCellErrorValue(source.ErrorCellValue);
                    break;
            }
        }

        internal static IEnumerable<IRow> Rows(ISheet sheet)
        {
            var rows = sheet.GetRowEnumerator();
            while (rows.MoveNext())
            {
                yield return (IRow)rows.Current;
            }
        }

        internal static int ColumnCount(ISheet sheet)
        {
            return Rows(sheet).Select(r => (int)r.LastCellNum).DefaultIfEmpty(0).Max();
        }

        private class FormatOnly : SaveOptions
        {
            public FormatOnly(SaveFormat saveFormat)
            {
                SaveFormat = saveFormat;
            }
        }
    }
}
