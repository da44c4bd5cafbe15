/*
 * Handles only w:comments, the root of the comment list. It flags the entity as handled in the
 * shared parser context, then passes its entity type and the comments dispatch configuration to
 * ActiveDispatchRoutesService. Other names return with no change.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class CommentsDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly CommentsDispatchConfiguration _configuration;

        public CommentsDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, CommentsDispatchConfiguration configuration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }
        
        public void Handle(Entity entity)
        {
            if (entity.Name != "w:comments")
            {
                return;
            }
            _context.SetEntityHandled();

            // No entity type is filtered, so start and end tags both reach Process.
            _activeDispatch.Process(entity.EntityType, _configuration);
        }
    }
}
