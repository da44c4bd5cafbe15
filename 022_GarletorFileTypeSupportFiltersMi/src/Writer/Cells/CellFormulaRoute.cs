/*
 * Rewrites formula text in worksheet cells and sparklines while a worksheet is written. CanHandle
 * accepts only text entities whose scope is an f element under row/c or under
 * sparklines/sparkline. Handle converts the text forward, lets FormulaUpdater try to rewrite it,
 * and on success converts the result back, writes it through the worksheet writer and marks the
 * entity handled. When the updater declines, this route writes nothing and leaves the entity
 * unhandled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Cells
{
    internal class CellFormulaRoute : IRoute<Entity>
    {
        private readonly Core.Context.DispatchContext _dispatchContext;
        private readonly Core.Context.EntityScopeContext _entityScopeContext;
        private readonly WorksheetWriterContext _worksheetWriterContext;
        private readonly FormulaUpdater _formulaUpdater;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public CellFormulaRoute(
            Core.Context.DispatchContext dispatchContext,
            Core.Context.EntityScopeContext entityScopeContext,
            WorksheetWriterContext worksheetWriterContext,
            FormulaUpdater formulaUpdater,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _dispatchContext = dispatchContext;
            _entityScopeContext = entityScopeContext;
            _worksheetWriterContext = worksheetWriterContext;
            _formulaUpdater = formulaUpdater;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            if (entity.EntityType != EntityType.Text)
            {
                return false;
            }

            // Either scope chain is enough; text inside an f element in any other scope is
            // rejected.
            if (!IsCellValueFormula() && !IsSparklineFormula())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The updater works on the forward-converted text, and the result goes through
            // ConvertBackward before writing, so the two conversions always wrap the rewrite.
            string entityText = _xlsxTextConversionService.ConvertForward(entity.Value);
            if (_formulaUpdater.TryUpdateFormula(entityText, out var updatedEntityText))
            {
                // The entity is marked handled only when TryUpdateFormula succeeds; on false the
                // original text is neither written nor marked here.
                _dispatchContext.SetEntityHandled();
                string outputText = _xlsxTextConversionService.ConvertBackward(updatedEntityText);
                _worksheetWriterContext.WorksheetWriter.Write(outputText);
            }
        }

        private bool IsCellValueFormula()
        {
            return _entityScopeContext.IsInScope("row", "c", "f");
        }

        private bool IsSparklineFormula()
        {
            return _entityScopeContext.IsInScope("sparklines", "sparkline", "f");
        }
    }
}
