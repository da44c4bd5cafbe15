/*
 * Element, attribute and metadata-key strings for the table parts listed in a worksheet and the
 * table definitions they point to.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
    internal static class TableConstants
    {
        public const string TablePartsTag = "tableParts";
        public const string TablePartTag = "tablePart";
        public const string TableTag = "table";
        public const string TableColumnsTag = "tableColumns";
        public const string TableColumnTag = "tableColumn";
        public const string CalculatedColumnFormulaTag = "calculatedColumnFormula";
        public const string TotalsRowFormulaTag = "totalsRowFormula";
        /// <summary>
        /// Same "table" string as TableTag; the constant's name marks the extension form.
        /// </summary>
        public const string TableExtensionTag = "table";

        public const string IdAttribute = "id";
        /// <summary>
        /// TableNameAttribute and TableColumnNameAttribute hold the same "name" string, but for
        /// different elements.
        /// </summary>
        public const string TableNameAttribute = "name";
        /// <summary>
        /// headerRowCount holds a count, and a value of 0 means no header row is shown.
        /// </summary>
        public const string TableHeaderRowCountAttribute = "headerRowCount";
        public const string TableRefAttribute = "ref";
        public const string TableColumnNameAttribute = "name";
        public const string TotalsRowLabelAttribute = "totalsRowLabel";
        /// <summary>
        /// These two attributes carry the title and description alternative text.
        /// </summary>
        public const string AltTextTitleAttribute = "altText";
        public const string AltTextDescriptionAttribute = "altTextSummary";

        public const string WorksheetRelativeFilePathMetaKey = "WorksheetRelativeFilePath";
        public const string TableFilePathRelativeToWorksheetMetaKey = "TableFilePathRelativeToWorksheet";
        public const string TableIdForHiddenHeaderRowMetaKey = "TableIdForHiddenHeaderRow";
    }
}
