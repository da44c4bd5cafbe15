/*
 * Rewrites sheet references in chart formula text. CanHandle accepts a text entity whose innermost
 * scope is an f element, whatever its parents are. Handle converts the text forward, asks
 * SheetNameFormulaUpdater to rewrite the reference, and on success converts the result back,
 * writes it to the drawing markup writer and marks the entity handled. When the updater returns
 * false, nothing is written here and the entity stays unhandled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Charts
{
	internal class SheetReferenceInChartUpdateRoute : IRoute<Entity>
    {
        private readonly Core.Context.EntityScopeContext _entityScopeContext;
        private readonly DrawingWriterContext _drawingWriterContext;
        private readonly Core.Context.DispatchContext _dispatchContext;
        private readonly Formulas.SheetNameFormulaUpdater _sheetNameFormulaUpdater;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public SheetReferenceInChartUpdateRoute(Core.Context.EntityScopeContext entityScopeContext, DrawingWriterContext drawingWriterContext, Core.Context.DispatchContext dispatchContext, Formulas.SheetNameFormulaUpdater sheetNameFormulaUpdater, XlsxTextConversionService xlsxTextConversionService)
        {
            _entityScopeContext = entityScopeContext;
            _drawingWriterContext = drawingWriterContext;
            _dispatchContext = dispatchContext;
            _sheetNameFormulaUpdater = sheetNameFormulaUpdater;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the innermost scope is tested, unlike the parent chains checked in
            // CellFormulaRoute, so any f element in chart markup qualifies.
            return entity.EntityType == EntityType.Text && CurrentEntityScopeIs("f");
        }

        public void Handle(Entity entity)
        {
            UpdateCellReferenceWithSheetNameFormula(entity);
        }

        private bool CurrentEntityScopeIs(string entityName)
        {
            var currentEntity = _entityScopeContext.CurrentScope;
            // CurrentScope can be null outside any element; in that case the method returns false
            // instead of throwing.
            return currentEntity != null && currentEntity.LocalNameIs(entityName);
        }

        private void UpdateCellReferenceWithSheetNameFormula(Entity entity)
        {
			string entityText = _xlsxTextConversionService.ConvertForward(entity.Value);
            // Unlike PivotSourceNameRoute, the whole text goes to the updater and apostrophes are
            // kept.
            if (_sheetNameFormulaUpdater.TryUpdateReferenceWithSheetNameFormula(entityText, out var updatedText))
            {
				string outputText = _xlsxTextConversionService.ConvertBackward(updatedText);
                _drawingWriterContext.MarkupWriter.Write(outputText);
                _dispatchContext.SetEntityHandled();
            }
        }
    }
}
