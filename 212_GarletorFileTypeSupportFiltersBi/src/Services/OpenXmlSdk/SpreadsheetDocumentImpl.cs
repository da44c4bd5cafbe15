/*
 * Exposes SpreadsheetDocument.Open through ISpreadsheetDocument, passing the path and edit flag
 * straight to the Open XML SDK.
 */
#region Using Directives
using DocumentFormat.OpenXml.Packaging;
#endregion

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.OpenXmlSdk
{
    internal class SpreadsheetDocumentImpl: ISpreadsheetDocument
    {
        #region Implementation of ISpreadsheetDocument

        public SpreadsheetDocument Open(string path, bool isEditable)
        {
            return SpreadsheetDocument.Open(path, isEditable);
        }

        #endregion
    }
}
