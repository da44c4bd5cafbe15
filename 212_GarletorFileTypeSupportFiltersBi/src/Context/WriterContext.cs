/*
 * Gives the writer a view onto an open spreadsheet package: its sheets, the worksheet behind a
 * sheet's relationship id, and the cells of the worksheet held in CurrentWorksheet. Document must
 * be set before any call, and CurrentWorksheet before the cell methods, which read and change only
 * that worksheet. Rows and cells it creates go in at the place that keeps row indices and column
 * numbers ascending. The shared string table is created on first use when the workbook lacks one.
 */
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Common;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Settings;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Context
{
    internal class WriterContext : IWriterContext
    {
        public CommonSettings Settings { get; set; } = new CommonSettings();

        public SpreadsheetDocument Document { get; set; }

        public Worksheet CurrentWorksheet { get; set; }

        public IEnumerable<Sheet> GetSheets()
        {
            return Document.WorkbookPart.Workbook.Sheets.Elements<Sheet>();
        }

        public Worksheet GetWorksheet(string relationshipId)
        {
            // The id must be one of a sheet's Id values from GetSheets; a part that is not a
            // WorksheetPart makes the cast throw.
            return ((WorksheetPart)Document.WorkbookPart.GetPartById(relationshipId)).Worksheet;
        }

        public Cell GetCell(string cellReference)
        {
            if (string.IsNullOrEmpty(cellReference) || CurrentWorksheet == null)
            {
                return null;
            }
            var reference = CellReference.FromFullReference(cellReference);
            // The parsed row number narrows the search to one row, and inside it the cell is
            // matched by its full reference text; a missing row gives null.
            return FindRow(reference.RowNumber)?.Elements<Cell>().FirstOrDefault(cell => cell.CellReference?.Value == reference.FullReference);
        }

        public Cell GetOrCreateCell(string cellReference)
        {
            var existing = GetCell(cellReference);
            if (existing != null)
            {
                return existing;
            }

            var reference = CellReference.FromFullReference(cellReference);
            var row = FindRow(reference.RowNumber) ?? AddRow(reference.RowNumber);
            var cell = new Cell { CellReference = reference.FullReference };
            // The new cell goes before the first cell with a higher column number: adding C5 to a
            // row holding A5 and D5 puts it between them. Cells without a reference are passed
            // over.
            var next = row.Elements<Cell>().FirstOrDefault(other => other.CellReference != null &&
                CellReference.FromFullReference(other.CellReference.Value).ColumnReference.Number > reference.ColumnReference.Number);
            if (next != null)
            {
                row.InsertBefore(cell, next);
            }
            else
            {
                row.AppendChild(cell);
            }
            return cell;
        }

        public SharedStringTable SharedStringTable
        {
            get
            {
                var workbookPart = Document.WorkbookPart;
                var part = workbookPart.SharedStringTablePart ?? workbookPart.AddNewPart<SharedStringTablePart>();
                if (part.SharedStringTable == null)
                {
                    // A newly added part has no table yet, so an empty one is set for callers to
                    // append to.
                    part.SharedStringTable = new SharedStringTable();
                }
                return part.SharedStringTable;
            }
        }

        private Row FindRow(int rowNumber)
        {
            return CurrentWorksheet.GetFirstChild<SheetData>()?.Elements<Row>().FirstOrDefault(row => row.RowIndex?.Value == (uint)rowNumber);
        }

        private Row AddRow(int rowNumber)
        {
            var sheetData = CurrentWorksheet.GetFirstChild<SheetData>() ?? CurrentWorksheet.AppendChild(new SheetData());
            var row = new Row { RowIndex = (uint)rowNumber };
            // Adding row 4 to sheet data holding rows 2 and 9 inserts it before 9; with no higher
            // row it goes at the end.
            var next = sheetData.Elements<Row>().FirstOrDefault(other => other.RowIndex != null && other.RowIndex.Value > rowNumber);
            if (next != null)
            {
                sheetData.InsertBefore(row, next);
            }
            else
            {
                sheetData.AppendChild(row);
            }
            return row;
        }
    }
}
