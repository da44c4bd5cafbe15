using System.Collections.Generic;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Settings;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Context
{
    /// <summary>
    /// The workbook the writer writes to: its sheets, the worksheet of the paragraph units being written and its
    /// cells, its shared string table, and the file type's settings.
    /// </summary>
    internal interface IWriterContext
    {
        CommonSettings Settings { get; set; }

        SpreadsheetDocument Document { get; set; }

        Worksheet CurrentWorksheet { get; set; }

        IEnumerable<Sheet> GetSheets();

        Worksheet GetWorksheet(string relationshipId);

        /// <summary>
        /// The cell of the reference ("B2") in the current worksheet, or null where the worksheet has none.
        /// </summary>
        Cell GetCell(string cellReference);

        /// <summary>
        /// The cell of the reference in the current worksheet, added to its row (and the row to the sheet) in
        /// order where it has none.
        /// </summary>
        Cell GetOrCreateCell(string cellReference);

        /// <summary>
        /// The workbook's shared string table, made where it has none.
        /// </summary>
        SharedStringTable SharedStringTable { get; }
    }
}
