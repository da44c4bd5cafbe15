/*
 * Handles only w:comment entities. It passes the entity's type and the comment dispatch
 * configuration to ActiveDispatchRoutesService, then flags the entity as handled in the shared
 * parser context. Other names leave everything unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class CommentDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly CommentDispatchConfiguration _configuration;

        public CommentDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, CommentDispatchConfiguration configuration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "w:comment")
            {
                return;
            }
            
            // Process runs before SetEntityHandled here, which is the reverse of the order used by
            // the anchor, canvas and comments dispatch routes.
            _activeDispatch.Process(entity.EntityType, _configuration);
            _context.SetEntityHandled();
        }
    }
}
