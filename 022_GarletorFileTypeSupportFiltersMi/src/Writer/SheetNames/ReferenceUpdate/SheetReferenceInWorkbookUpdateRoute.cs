/*
 * Rewrites the text content of a workbook definedName element so that its sheet references use the
 * updated sheet names. CanHandle accepts only content entities whose current enclosing scope, as
 * tracked by the entity scope context, is a definedName element. Handle converts the raw text
 * forward and asks the sheet-name formula updater for a rewritten value. When the updater
 * succeeds, it converts the result backward, writes it through the workbook writer and marks the
 * entity handled. When the updater declines, nothing is written and the entity is left unmarked
 * for the rest of the dispatch.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames.ReferenceUpdate
{
    internal class SheetReferenceInWorkbookUpdateRoute : IRoute<Entity>
    {
        private const string DefinedNameEntityName = "definedName";
        private readonly EntityScopeContext _entityScopeContext;
        private readonly WorkbookWriterContext _workbookWriterContext;
        private readonly DispatchContext _dispatchContext;
        private readonly SheetNameFormulaUpdater _sheetNameFormulaUpdater;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public SheetReferenceInWorkbookUpdateRoute(EntityScopeContext entityScopeContext,
            WorkbookWriterContext workbookWriterContext,
            DispatchContext dispatchContext,
            SheetNameFormulaUpdater sheetNameFormulaUpdater,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _entityScopeContext = entityScopeContext;
            _workbookWriterContext = workbookWriterContext;
            _dispatchContext = dispatchContext;
            _sheetNameFormulaUpdater = sheetNameFormulaUpdater;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the text inside a definedName is rewritten. The element's own start and end
            // entities are not content, so they are rejected.
            return entity.EntityType == EntityType.Content && CurrentEntityScopeIs(DefinedNameEntityName);
        }

        public void Handle(Entity entity)
        {
            UpdateCellReferenceWithSheetNameFormula(entity);
        }

        private bool CurrentEntityScopeIs(string entityName)
        {
            // A null scope, meaning content outside any tracked element, makes the check false.
            var currentEntity = _entityScopeContext.CurrentScope;
            return currentEntity != null && currentEntity.LocalNameIs(entityName);
        }

        private void UpdateCellReferenceWithSheetNameFormula(Entity entity)
        {
            // The updater works on the forward-converted text. Its result is converted backward
            // before writing, so the writer receives text in the same form as the incoming entity
            // value.
            var currentDefinedNameValue = _xlsxTextConversionService.ConvertForward(entity.Value);
            string definedNameValueWithSheetFormula;
            if (_sheetNameFormulaUpdater.TryUpdateReferenceWithSheetNameFormula(currentDefinedNameValue, out definedNameValueWithSheetFormula))
            {
                var value = _xlsxTextConversionService.ConvertBackward(definedNameValueWithSheetFormula);
                _workbookWriterContext.WorkbookWriter.Write(value);

                // The entity is marked handled only after the rewritten value has been written. It
                // is never marked when no update was made.
                _dispatchContext.SetEntityHandled();
            }
        }
    }
}
