/*
 * Builds a Cell from each c element start and publishes it as the current cell in the shared
 * CellContext, so routes for child elements such as f can update it. On the cell's scope end a
 * blank Cell replaces it, so later elements outside any cell do not change the finished one. The
 * reference is resolved by CellLocationService from the sheet's last read cell and row, then
 * written back for the next cell. The translatable flag comes from the parser context's
 * non-translatable lookup.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;

    internal class CellRoute : IRoute<Entity>
    {
        private readonly CellContext _cellContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ExcelParserContext _parserContext;
        private readonly CellLocationService _cellLocationService;

        public CellRoute(
            CellContext cellContext,
            EntityScopeContext entityScopeContext,
            ExcelParserContext parserContext,
            CellLocationService cellLocationService)
        {
            _cellContext = cellContext;
            _entityScopeContext = entityScopeContext;
            _parserContext = parserContext;
            _cellLocationService = cellLocationService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!_entityScopeContext.IsInScope("c"))
            {
                return false;
            }

            if (!entity.LocalNameIs("c"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            if (entity.EntityType == EntityType.ScopeEnd)
            {
                _cellContext.SetCurrentCell(new Cell());

                return;
            }

            var cell = new Cell();

            // MapReference must run before CheckIfTranslatable, which reads the
            // TopLeftCellReference it sets.
            MapReference(entity, cell);
            MapFormatIndex(entity, cell);
            MapCellDataType(entity, cell);
            CheckIfTranslatable(cell);

            _cellContext.SetCurrentCell(cell);
        }

        private void CheckIfTranslatable(Cell cell)
        {
            CheckIfHiddenCell(cell);
        }

        private void CheckIfHiddenCell(Cell cell)
        {
            cell.IsExtractedForTranslation = !_parserContext.IsNonTranslatable(cell.TopLeftCellReference);
        }

        private void MapReference(Entity entity, Cell cell)
        {
            cell.TopLeftCellReference = _cellLocationService.GetCellReference(entity,
                _parserContext.CurrentSheet.LastReadCellReference,
                _parserContext.CurrentSheet.LastReadRowId);

            // Written back so the next GetCellReference call receives this cell as the last read
            // reference.
            _parserContext.CurrentSheet.LastReadCellReference = cell.TopLeftCellReference;
        }

        private void MapFormatIndex(Entity entity, Cell cell)
        {
            var formatIndexAttributeValue = entity.GetAttributeValueOrEmptyByLocalName("s");
            // A missing s attribute yields an empty string, which fails TryParse and leaves
            // FormatIndex as a new Cell has it; s="3" sets 3.
            if (int.TryParse(formatIndexAttributeValue, out var foundFormatIndex))
            {
                cell.FormatIndex = foundFormatIndex;
            }
        }

        private void MapCellDataType(Entity entity, Cell cell)
        {
            var dataType = entity.GetAttributeValueOrEmptyByLocalName("t");
            // An absent or empty t attribute leaves DataType as a new Cell has it.
            if (!string.IsNullOrEmpty(dataType))
            {
                cell.DataType = dataType;
            }
        }
    }
}
