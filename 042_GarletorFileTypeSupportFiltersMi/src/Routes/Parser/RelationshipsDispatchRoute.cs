/*
 * Hands the Relationships root element to the active dispatch service with the relationships
 * dispatch configuration, after flagging it handled on the Word parser context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class RelationshipsDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;

        private readonly ActiveDispatchRoutesService _activeDispatch;

        private readonly RelationshipsDispatchConfiguration _configuration;

        public RelationshipsDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, RelationshipsDispatchConfiguration configuration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            // Exact match on the unprefixed name Relationships; the singular Relationship child
            // element does not match here.
            return entity.Name == "Relationships";
        }

        public void Handle(Entity relationships)
        {
            // The handled flag is set before Process runs, and only the entity type is passed
            // along with the configuration injected at construction.
            _context.SetEntityHandled();
            _activeDispatch.Process(relationships.EntityType, _configuration);
        }
    }
}
