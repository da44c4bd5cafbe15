/*
 * Element, attribute and metadata-key strings read from worksheet and chartsheet parts.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet
{
    internal static class WorksheetConstants
    {
        public const string Worksheet = "worksheet";
        public const string Chartsheet = "chartsheet";

        public const string SheetData = "sheetData";

        public const string Columns = "cols";
        public const string Column = "col";
        public const string Row = "row";
        public const string SheetView = "sheetView";

        public const string HiddenAttribute = "hidden";
        /// <summary>
        /// Same name as CellConstants.CellReference, but here it sits on a row element and holds
        /// the row number.
        /// </summary>
        public const string RowNumberAttribute = "r";
        public const string RightToLeftAttribute = "rightToLeft";
        /// <summary>
        /// The flag is written as a digit, not as "true" or "false".
        /// </summary>
        public const string RightToLeftTrueValue = "1";
        public const string RightToLeftFalseValue = "0";

        public const string SheetRelativePathMetaKey = "SheetRelativePath";
        public const string SheetNameParagraphUnitSheetIdMetaKey = "SheetNameParagraphUnit_SheetId";

        /// <summary>
        /// Equal to SignatureLineConstants.LegacyDrawing.
        /// </summary>
        public const string LegacyDrawing = "legacyDrawing";

        public const string ChartSheetRelationType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/chartsheet";
    }
}
