/*
 * For each "w:p" paragraph element, marks the entity handled on DocxParserContext and then gives
 * it to ProcessDispatchConfigurationService to apply the paragraph dispatch configuration. Unlike
 * the other dispatch routes, it passes the whole entity rather than only its entity type.
 * ParagraphRoute matches the same element name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class ParagraphDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ProcessDispatchConfigurationService _processParagraphDipatchConfigurationService;

        public ParagraphDispatchRoute(DocxParserContext context, ProcessDispatchConfigurationService processParagraphDipatchConfigurationService)
        {
            _context = context;
            _processParagraphDipatchConfigurationService = processParagraphDipatchConfigurationService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:p";
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set before the service runs, so it is already in place during
            // the dispatch configuration step.
            _context.SetEntityHandled();

            //Paragraph dispatcher config
            _processParagraphDipatchConfigurationService.ProcessParagraphDispatchConfiguration(entity);
        }
    }
}
