/*
 * Handles tracked-change insertions and moved-to content, the w:ins and w:moveTo elements. It
 * flags the entity as handled and passes it to ProcessDispatchConfigurationService. Other names
 * return unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class InsertedRunContentDispatchRoute
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly ProcessDispatchConfigurationService _processDispatchConfigurationService;

        public InsertedRunContentDispatchRoute(DocxParserProcessingContext docxParserContext, ProcessDispatchConfigurationService processDispatchConfigurationService)
        {
            _docxParserContext = docxParserContext;
            _processDispatchConfigurationService = processDispatchConfigurationService;
        }
        
        public void Handle(Entity entity)
        {
            if (entity.Name != "w:ins" && entity.Name != "w:moveTo")
            {
                return;
            }
            _docxParserContext.SetEntityHandled();
            // Unlike the sibling dispatch routes, this passes the whole entity rather than only
            // its entity type, and this class holds no dispatch configuration of its own.
            _processDispatchConfigurationService.ProcessInsertedRunEntityDispatchConfiguration(entity);
        }
    }
}
