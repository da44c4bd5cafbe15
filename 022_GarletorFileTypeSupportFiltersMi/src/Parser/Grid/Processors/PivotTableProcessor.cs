/*
 * Emits the output for one pivot table: a structure paragraph unit, then the alternative text
 * title and description units. Hidden pivot tables are skipped unless the settings ask for hidden
 * content.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class PivotTableProcessor
    {
        private readonly PivotTableParagraphUnitOutputService _pivotTableParagraphUnitOutputService;
        private readonly ExcelParserContext _excelParserContext;

        public PivotTableProcessor(PivotTableParagraphUnitOutputService pivotTableParagraphUnitOutputService, ExcelParserContext excelParserContext)
        {
            _pivotTableParagraphUnitOutputService = pivotTableParagraphUnitOutputService;
            _excelParserContext = excelParserContext;
        }

        public void Process(PivotTable pivotTable)
        {
            // Returns before any output, so a skipped pivot table adds neither its structure unit
            // nor any alternative text unit.
            if (pivotTable.IsHidden && !_excelParserContext.Settings.CommonSettings.ProcessHiddenContent)
            {
                return;
            }

            // The structure unit comes first, then the title unit and then the description unit,
            // in that order.
            _pivotTableParagraphUnitOutputService.OutputStructureParagraphUnitForPivotTable(pivotTable);
            _pivotTableParagraphUnitOutputService.OutputParagraphUnitForAlternativeTextTitle(pivotTable);
            _pivotTableParagraphUnitOutputService.OutputParagraphUnitForAlternativeTextDescription(pivotTable);
        }
    }
}
