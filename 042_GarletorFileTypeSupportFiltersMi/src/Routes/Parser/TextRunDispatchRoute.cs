/*
 * Marks each w:r tag handled and passes the whole run entity to
 * ProcessDispatchConfigurationService.ProcessTextRunDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class TextRunDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ProcessDispatchConfigurationService _processDispatchConfigurationService;

        public TextRunDispatchRoute(DocxParserContext context, ProcessDispatchConfigurationService processDispatchConfigurationService)
        {
            _context = context;
            _processDispatchConfigurationService = processDispatchConfigurationService;
        }

        public bool CanHandle(Entity entity)
        {
            // Matches by name only, so the run's start and end tags both come here.
            return entity.Name == "w:r";
        }

        public void Handle(Entity entity)
        {
            _context.SetEntityHandled();
            // Unlike the other dispatch routes, this passes the entity itself rather than only its
            // EntityType, so the service receives the full tag.
            _processDispatchConfigurationService.ProcessTextRunDispatchConfiguration(entity);
        }
    }
}
