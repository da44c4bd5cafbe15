/*
 * Matches the raw inline entity name for every entity type and marks it handled on the shared
 * DocxParserContext. It then passes the entity type with the InlineDispatchConfiguration to
 * ActiveDispatchRoutesService. The route keeps no state beyond its injected references, so what
 * each entity type leads to lies in the dispatch service and its configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class InlineDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly InlineDispatchConfiguration _inlineDispatchConfiguration;

        public InlineDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
                                   InlineDispatchConfiguration inlineDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _inlineDispatchConfiguration = inlineDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // There is no start-tag check here, unlike InlineDrawingRoute, so every inline entity
            // with this name matches whatever its type.
            return entity.Name == EntityName.Inline.Raw;
        }

        public void Handle(Entity entity)
        {
            _context.SetEntityHandled();

            _activeDispatch.Process(entity.EntityType, _inlineDispatchConfiguration);
        }
    }
}
