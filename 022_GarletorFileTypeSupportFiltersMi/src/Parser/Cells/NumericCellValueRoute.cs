/*
 * Routes the value of a numeric cell into the current sheet's grid when numeric content is to be
 * extracted. CanHandle accepts only a start-container entity that meets several conditions. The
 * cell context must hold a cell marked for translation, of type "n" and without a formula, and the
 * entity must fall within the "c"/"v" scope. Handle then converts the entity's value and stores
 * the cell.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells
{
    internal class NumericCellValueRoute : IRoute<Entity>
    {
        private readonly CellContext _cellContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ExcelParserContext _excelParserContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;
        
        public NumericCellValueRoute(CellContext cellContext,
            EntityScopeContext entityScopeContext,
            ExcelParserContext excelParserContext,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _cellContext = cellContext;
            _entityScopeContext = entityScopeContext;
            _excelParserContext = excelParserContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }
        
        public bool CanHandle(Entity entity)
        {
            if (!IsTranslatableNumericCellValue(entity))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Handle performs no checks of its own and relies on CanHandle having accepted the entity.
        /// It writes the converted text onto the cell held by the cell context, which is the
        /// property NumericCellValueContainerBuilder reads.
        /// </summary>
        public void Handle(Entity entity)
        {
            Cell cell = _cellContext.Cell;
            cell.TranslatableNumericValue = _xlsxTextConversionService.ConvertForward(entity.Value);
            _excelParserContext.CurrentSheet.Grid.StoreElement(cell);
        }
        
        private bool IsTranslatableNumericCellValue(Entity entity)
        {
            if (entity.EntityType != EntityType.StartContainer)
            {
                return false;
            }
            
            // Checks run from the global setting down to cell-specific ones. With
            // ExtractNumericContent off, no numeric cell is ever taken, whatever its type.
            if (!_excelParserContext.Settings.CommonSettings.ExtractNumericContent)
            {
                return false;
            }
            
            var cell = _cellContext.Cell;
            // Example: a cell with DataType "n", no formula and IsExtractedForTranslation true
            // passes. The same cell with a formula is rejected, and so is a cell whose type is
            // "s".
            if (!cell.IsExtractedForTranslation || !CellTypeIsNumber(cell) || cell.HasFormula)
            {
                return false;
            }
            
            if (!_entityScopeContext.IsInScope("c", "v"))
            {
                return false;
            }

            return true;
        }

        private static bool CellTypeIsNumber(Cell cell)
        {
            return cell.DataType == "n";
        }
    }
}
