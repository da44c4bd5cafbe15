/*
 * Rewrites the text inside a calculatedColumnFormula element so that its column references match
 * the translated column names. CanHandle accepts only text entities whose current scope element is
 * calculatedColumnFormula. Handle marks the entity as handled in the shared TableWriterContext and
 * writes the updated formula through that context's markup writer. The updated formula uses the
 * columns stored for the current table's id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    internal class CalculatedColumnFormulaRoute : IRoute<Entity>
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly TableWriterContext _tableWriterContext;
        private readonly TableColumnReferencesUpdater _tableColumnReferencesUpdater;

        public CalculatedColumnFormulaRoute(EntityScopeContext entityScopeContext, TableWriterContext tableWriterContext, TableColumnReferencesUpdater tableColumnReferencesUpdater)
        {
            _entityScopeContext = entityScopeContext;
            _tableWriterContext = tableWriterContext;
            _tableColumnReferencesUpdater = tableColumnReferencesUpdater;
        }

        public bool CanHandle(Entity entity)
        {
            if (entity.EntityType != EntityType.Text)
            {
                return false;
            }

            if (_entityScopeContext.CurrentScope.LocalName != "calculatedColumnFormula")
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // TableFallbackWriterRoute checks this flag, and when it is set it clears the flag
            // instead of writing the entity again. The flag must be set before the fallback sees
            // this entity.
            _tableWriterContext.IsEntityHandled = true;

            var formulaForTranslation = UpdateFormula(entity);

            _tableWriterContext.MarkupWriter.Write(formulaForTranslation);
        }

        private string UpdateFormula(Entity entity)
        {
            var formula = entity.Value;

            // This needs CurrentTable to be set. It reads the pairs that
            // TableColumnHeaderParagraphUnitRoute stores with StoreTranslatedColumn under the same
            // table id.
            var translatedColumns = _tableWriterContext.GetTranslatedColumns(_tableWriterContext.CurrentTable.Id);

            return _tableColumnReferencesUpdater.UpdateColumnReferencesInFormula(formula, translatedColumns);
        }
    }
}
