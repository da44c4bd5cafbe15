/*
 * Passes one table column header to the output service, which emits its paragraph unit; this class
 * applies no hidden check or other filtering of its own.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class TableColumnHeaderProcessor
    {
        private readonly TableColumnHeaderParagraphUnitOutputService _paragraphUnitOutputService;

        public TableColumnHeaderProcessor(TableColumnHeaderParagraphUnitOutputService paragraphUnitOutputService)
        {
            _paragraphUnitOutputService = paragraphUnitOutputService;
        }

        /// <summary>
        /// Every call leads to exactly one output call, whatever the header's state or the
        /// settings.
        /// </summary>
        public void ProcessTable(TableColumnHeader columnHeader)
        {
            _paragraphUnitOutputService.OutputParagraphUnit(columnHeader);
        }
    }
}
