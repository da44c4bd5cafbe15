/*
 * Captures the column names of a table whose header row is hidden, when hidden content is to be
 * processed. Each matching tableColumn start tag becomes a TableColumnHeader stored in the current
 * sheet's grid. The header is tagged with the current table's id and a cell reference one row
 * above the table's range.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
    internal class TableColumnRoute : IRoute<Entity>
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly TableParserContext _tableParserContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public TableColumnRoute(ExcelParserContext excelParserContext, TableParserContext tableParserContext,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _excelParserContext = excelParserContext;
            _tableParserContext = tableParserContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("tableColumn") || entity.IsEndTag())
            {
                return false;
            }

            // This reads the last table added to TableParserContext, so a table must have been
            // added before any tableColumn tag is tested here.
            return _tableParserContext.IsHeaderRowHidden() && _excelParserContext.Settings.CommonSettings.ProcessHiddenContent;
        }

        public void Handle(Entity entity)
        {
            var columnName = entity.GetAttributeValue("name");
            var columnId = entity.GetAttributeValue("id");

            // Columns missing either a name or an id are skipped silently, and nothing is stored
            // for them.
            if (string.IsNullOrEmpty(columnName) || string.IsNullOrEmpty(columnId)) return;
            columnName = _xlsxTextConversionService.ConvertForwardForAttributeValue(columnName);

            var columnHeader = new TableColumnHeader
            {
                Id = columnId,
                Name = columnName,
                TopLeftCellReference = GetCellReference(),
                TableId = _tableParserContext.GetCurentTableId()
            };
            _excelParserContext.CurrentSheet.Grid.StoreElement(columnHeader);
        }

        private CellReference GetCellReference()
        {
            var cellRange = _tableParserContext.GetTableCellRange();
            // Every column of a table gets this same reference: the table's start column, one row
            // up. For a range starting at B5 this gives column B, row 4, so columns are told apart
            // only by Id and Name.
            return new CellReference(cellRange.StartCell.ColumnReference, cellRange.StartCell.RowNumber - 1);
        }
    }
}
