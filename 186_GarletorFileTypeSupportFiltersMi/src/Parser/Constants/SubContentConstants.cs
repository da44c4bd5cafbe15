using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Constants
{
    internal static class SubContentConstants
    {
        /// <summary>
        /// The extensions of the embedded workbooks handed on as sub-content: the SpreadsheetML
        /// workbooks and templates, with and without macros.
        /// </summary>
        public static readonly IReadOnlyCollection<string> SupportedEmbeddedExcelFileExtensions = new[] { ".xlsx", ".xlsm", ".xltx", ".xltm" };
    }
}
