/*
 * Rewrites a table's totals-row formula so that the column names it references match the
 * translated column names. It acts only on text entities whose enclosing scope is a
 * totalsRowFormula element. For each one it marks the entity as handled on the shared context and
 * writes the updated formula through the context's markup writer. The translated names are fetched
 * for CurrentTable's Id, so TablesWriter must already have set both CurrentTable and MarkupWriter.
 * TranslatedColumn pairs a column's original name with its translated name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using System.Collections.Generic;
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    internal class TotalsRowFormulaRoute : IRoute<Entity>
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly TableWriterContext _tableWriterContext;
        private readonly TableColumnReferencesUpdater _tableColumnReferencesUpdater;

        public TotalsRowFormulaRoute(EntityScopeContext entityScopeContext, TableWriterContext tableWriterContext, TableColumnReferencesUpdater tableColumnReferencesUpdater)
        {
            _entityScopeContext = entityScopeContext;
            _tableWriterContext = tableWriterContext;
            _tableColumnReferencesUpdater = tableColumnReferencesUpdater;
        }

        public bool CanHandle(Entity entity)
        {
            return ShouldHandle(entity);
        }

        private bool ShouldHandle(Entity entity)
        {
            // Only the text inside the element is acted on; the formula comes from its Value and is
            // written in a single call.
            if (entity.EntityType != EntityType.Text)
            {
                return false;
            }

            // Only the local name is compared, so any namespace prefix on the element does not
            // matter; the comparison is exact and case-sensitive.
            if (_entityScopeContext.CurrentScope.LocalName != "totalsRowFormula")
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The flag is raised before the formula is updated and written, so it stays set even
            // if either step throws.
            _tableWriterContext.IsEntityHandled = true;
            var translatedFormula = UpdateFormula(entity);
            _tableWriterContext.MarkupWriter.Write(translatedFormula);
        }

        private string UpdateFormula(Entity entity)
        {
            var originalFormula = entity.Value;
            IEnumerable<TranslatedColumn> translatedColumns = _tableWriterContext.GetTranslatedColumns(_tableWriterContext.CurrentTable.Id);
            // The whole original formula text is passed together with the current table's
            // translated columns, and the rewritten string is returned unchanged to Handle.
            return _tableColumnReferencesUpdater.UpdateColumnReferencesInFormula(originalFormula, translatedColumns);
        }
    }

    /// <summary>
    /// Both names are fixed at construction and exposed read-only, so a pair cannot change after it
    /// is created.
    /// </summary>
    internal class TranslatedColumn
    {
        private readonly string _originalName;
        private readonly string _translatedName;

        public string OriginalName => _originalName;
        public string TranslatedName => _translatedName;

        public TranslatedColumn(string originalName, string translatedName)
        {
            _originalName = originalName;
            _translatedName = translatedName;
        }
    }
}
