/*
 * Workbook-wide flags; HideAllObjects becomes true when workbookPr showObjects is "none".
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook
{
    internal class WorkbookProperties
    {
        public bool HideAllObjects { get; set; }
    }
}
