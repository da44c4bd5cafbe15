/*
 * Emits the output for one table: a structure paragraph unit followed by the alternative text
 * title and description units, for visible tables, or for hidden ones when the settings include
 * hidden content.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class TableProcessor
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly TableParagraphUnitOutputService _paragraphUnitOutputService;

        public TableProcessor(ExcelParserContext excelParserContext, TableParagraphUnitOutputService paragraphUnitOutputService)
        {
            _excelParserContext = excelParserContext;
            _paragraphUnitOutputService = paragraphUnitOutputService;
        }

        public void ProcessTable(Table table)
        {
            // This is the inverse of the skip test the other processors use: a visible table
            // always passes, and a hidden one passes only when the common setting allows hidden
            // content.
            if (!table.IsHidden || _excelParserContext.Settings.CommonSettings.ProcessHiddenContent)
            {
                _paragraphUnitOutputService.OutputStructureParagraphUnitForTable(table);
                _paragraphUnitOutputService.OutputParagraphUnitForAlternativeTextTitle(table);
                _paragraphUnitOutputService.OutputParagraphUnitForAlternativeTextDescription(table);
            }
        }
    }
}
