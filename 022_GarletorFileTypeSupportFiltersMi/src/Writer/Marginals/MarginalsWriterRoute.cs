/*
 * Replaces the text of supported marginal elements with markup built from stored translated
 * paragraph units. A text entity qualifies when the innermost open element, held by
 * EntityScopeContext, has a supported local name. Handle then fetches units matching the current
 * worksheet's relative path and that local name. It builds markup from them and the original text,
 * and writes the result through the worksheet writer. This depends on MarginalsParagraphUnitRoute
 * having stored the units beforehand and on WorksheetWriterContext holding the current sheet path.
 */
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Marginals
{
    internal class MarginalsWriterRoute : IRoute<Entity>
    {
        private readonly MarginalsWriterContext _marginalsWriterContext;
        private readonly WorksheetWriterContext _worksheetWriterContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly DispatchContext _dispatchContext;
        private readonly MarginalTextBuilder _marginalTextBuilder;

        public MarginalsWriterRoute(MarginalsWriterContext marginalsWriterContext, WorksheetWriterContext worksheetWriterContext,
            EntityScopeContext entityScopeContext, DispatchContext dispatchContext, MarginalTextBuilder marginalTextBuilder)
        {
            _marginalsWriterContext = marginalsWriterContext;
            _worksheetWriterContext = worksheetWriterContext;
            _entityScopeContext = entityScopeContext;
            _dispatchContext = dispatchContext;
            _marginalTextBuilder = marginalTextBuilder;
        }

        /// <summary>
        /// Acts only on the text whose current scope is one of the supported marginal
        /// elements.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (entity.EntityType != EntityType.Text)
            {
                return false;
            }

            var currentScope = _entityScopeContext.CurrentScope;
            // A null scope means the text sits outside any element. Each supported name is tested
            // against the scope through LocalNameIs.
            if (currentScope == null || !MarginalsConstants.SupportedMarginalEntities.Any(currentScope.LocalNameIs))
            {
                return false; 
            }
            
            return true;
        }

        public void Handle(Entity entity)
        {
            // Handle assumes CanHandle returned true for this entity, so the scope is not null
            // here.
            var currentScope = _entityScopeContext.CurrentScope;

            // The scope's local name serves as the marginal type key, so it must equal the
            // metadata value stored on the units.
            var paragraphUnits = _marginalsWriterContext.GetParagraphUnits(_worksheetWriterContext.RelativeWorksheetPath, currentScope.LocalName);
            if (!paragraphUnits.Any())
            {
                // With no matching units the entity is not marked handled, and its original text
                // is left as it was.
                return;
            }

            // The entity is claimed only once replacement markup is certain to be written.
            _dispatchContext.SetEntityHandled();

            var markupText = _marginalTextBuilder.BuildMarginal(paragraphUnits, entity.Value);
            _worksheetWriterContext.WorksheetWriter.Write(markupText);
        }
    }
}
