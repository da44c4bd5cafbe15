/*
 * Every member acts on the workbook at FilePath, so callers set it first. The writer points it at
 * its output copy and opens that copy editable.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    /// <summary>
    /// Opens and checks the workbook at <see cref="FilePath"/>.
    /// </summary>
    internal interface IExcelService
    {
        string FilePath { get; set; }

        SpreadsheetDocument OpenSpreadsheetDocument(bool isEditable);

        ArchiveState ArchiveStructureStatus();

        IEnumerable<ValidationErrorInfo> ValidateSpreadsheetDocument();

        bool IsFileWithoutCells();
    }
}
