/*
 * Routes tracked-change deletions and moved-from content, the w:del and w:moveFrom elements, into
 * the deleted-run dispatch. Each such entity is flagged as handled in the shared parser context,
 * and its entity type is handed to ActiveDispatchRoutesService with
 * DeletedRunContentDispatchConfiguration. Any other name returns with no side effects.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class DeletedRunContentDispatchRoute
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly DeletedRunContentDispatchConfiguration _deletedRunContentDispatchConfiguration;

        public DeletedRunContentDispatchRoute(DocxParserProcessingContext docxParserContext, ActiveDispatchRoutesService activeDispatchRoutesService, DeletedRunContentDispatchConfiguration deletedRunContentDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _deletedRunContentDispatchConfiguration = deletedRunContentDispatchConfiguration;
        }
        
        public void Handle(Entity entity)
        {
            // DeletedRunContentRoute matches the same two names, so a name added here reaches the
            // consumer only if it is added there as well.
            if (entity.Name != "w:del" && entity.Name != "w:moveFrom")
            {
                return;
            }
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _deletedRunContentDispatchConfiguration);
        }
    }
}
