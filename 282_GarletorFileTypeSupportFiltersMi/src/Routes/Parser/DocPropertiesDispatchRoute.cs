/*
 * Handles only wp:docPr entities, which hold a drawing's non-visual properties. It flags the
 * entity as handled in the shared parser context, then passes its entity type and the
 * doc-properties dispatch configuration to ActiveDispatchRoutesService. Any other name returns
 * without side effects.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class DocPropertiesDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly DocPropertiesDispatchConfiguration _docPropertiesDispatchConfiguration;

        public DocPropertiesDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, DocPropertiesDispatchConfiguration docPropertiesDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _docPropertiesDispatchConfiguration = docPropertiesDispatchConfiguration;
        }
        
        public void Handle(Entity entity)
        {
            if (entity.Name != "wp:docPr")
            {
                return;
            }
            // The flag is set before Process runs, matching the anchor and canvas dispatch routes.
            _context.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _docPropertiesDispatchConfiguration);
        }
    }
}
