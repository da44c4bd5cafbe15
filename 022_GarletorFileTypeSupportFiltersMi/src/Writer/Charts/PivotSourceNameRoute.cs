/*
 * Rewrites the sheet reference inside a chart's pivot source name. CanHandle selects text entities
 * in a name scope under pivotSource. Handle converts the text forward, splits it after the first
 * ']' and passes the remainder to SheetNameFormulaUpdater. On success it joins the unchanged
 * prefix to the updated remainder, strips single quotes, converts back, writes the result to the
 * drawing markup writer and marks the entity handled; otherwise nothing is written.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Charts
{
    internal class PivotSourceNameRoute : IRoute<Entity>
    {
        private const string PivotSourceTagScope = "pivotSource";
        private const string NameScope = "name";
        private readonly Core.Context.EntityScopeContext _entityScopeContext;
        private readonly DrawingWriterContext _drawingWriterContext;
        private readonly Core.Context.DispatchContext _dispatchContext;
        private readonly Excel.Common.Text.XlsxTextConversionService _xlsxTextConversionService;
        private readonly Formulas.SheetNameFormulaUpdater _sheetNameFormulaUpdater;

        public PivotSourceNameRoute(Core.Context.EntityScopeContext entityScopeContext, DrawingWriterContext drawingWriterContext, Core.Context.DispatchContext dispatchContext, Excel.Common.Text.XlsxTextConversionService xlsxTextConversionService, Formulas.SheetNameFormulaUpdater sheetNameFormulaUpdater)
        {
            _entityScopeContext = entityScopeContext;
            _drawingWriterContext = drawingWriterContext;
            _dispatchContext = dispatchContext;
            _xlsxTextConversionService = xlsxTextConversionService;
            _sheetNameFormulaUpdater = sheetNameFormulaUpdater;
        }

        public bool CanHandle(Entity entity)
        {
            if (entity.EntityType != EntityType.Text)
            {
                return false;
            }

            if (!_entityScopeContext.IsInScope(PivotSourceTagScope, NameScope))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            UpdateSheetReference(entity);
        }

        private void UpdateSheetReference(Entity entity)
        {
            string entityText = _xlsxTextConversionService.ConvertForward(entity.Value);
            // Example: for "[Book1.xlsx]Sheet1!PivotTable1" the bracket is at 11, so
            // sheetNameStartIndex is 12 and "Sheet1!PivotTable1" goes to the updater.
            var indexOfClosingRightBracket = entityText.IndexOf(']');
            // A result above 0 rules out a missing bracket (-1) and a bracket in the first
            // position; the upper bound requires at least one character after it, so "[x]" is
            // skipped.
            if (indexOfClosingRightBracket > 0 && indexOfClosingRightBracket < entityText.Length - 1)
            {
                int sheetNameStartIndex = indexOfClosingRightBracket + 1;
                var sheetNameSubstring = entityText.Substring(sheetNameStartIndex);
                if (_sheetNameFormulaUpdater.TryUpdateReferenceWithSheetNameFormula(sheetNameSubstring, out var updatedSubstring))
                {
                    string entityTextUpdated = entityText.Substring(0, sheetNameStartIndex) + updatedSubstring;
                    // Apostrophes are removed from the whole joined text, prefix included, so a
                    // quoted name such as 'My Sheet' is written unquoted.
                    entityTextUpdated = entityTextUpdated.Replace("'", string.Empty);
                    string outputText = _xlsxTextConversionService.ConvertBackward(entityTextUpdated);
                    _drawingWriterContext.MarkupWriter.Write(outputText);
                    _dispatchContext.SetEntityHandled();
                }
            }
        }
    }
}
