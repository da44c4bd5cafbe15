/*
 * Wraps opening a spreadsheet package at a path, editable or read-only.
 */
using DocumentFormat.OpenXml.Packaging;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.OpenXmlSdk {
    internal interface ISpreadsheetDocument {
        SpreadsheetDocument Open(string path, bool isEditable);
    }
}
