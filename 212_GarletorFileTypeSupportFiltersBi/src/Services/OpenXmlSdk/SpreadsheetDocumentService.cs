/*
 * Opens a spreadsheet file through SpreadsheetDocument.Open behind ISpreadsheetDocument; passing
 * true for isEditable opens it for writing.
 */
using DocumentFormat.OpenXml.Packaging;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.OpenXmlSdk
{
    internal class SpreadsheetDocumentService : ISpreadsheetDocument
    {
        public SpreadsheetDocument Open(string path, bool isEditable)
        {
            return SpreadsheetDocument.Open(path, isEditable);
        }
    }
}
