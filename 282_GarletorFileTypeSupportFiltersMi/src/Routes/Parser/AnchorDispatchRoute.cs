/*
 * Handles only wp:anchor entities. It flags the current entity as handled in the shared parser
 * context, then passes the entity's type to ActiveDispatchRoutesService together with the anchor
 * dispatch configuration. Any other name returns at once and leaves the context unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class AnchorDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly AnchorDispatchConfiguration _anchorDispatchConfiguration;

        public AnchorDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, AnchorDispatchConfiguration anchorDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _anchorDispatchConfiguration = anchorDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "wp:anchor")
            {
                return;
            }
            // The handled flag is set before Process runs, for start and end tags alike.
            _context.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _anchorDispatchConfiguration);
        }
    }
}
