/*
 * Responds only to m:oMathPara entities: it sets the handled flag in the processing context and
 * then asks the active dispatch routes service to process the entity's type with the office math
 * paragraph dispatch configuration. Entities with any other name are left for other routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Equation
{
    internal class OfficeMathParagraphDispatchRoute
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly OfficeMathParagraphDispatchConfiguration _officeMathParagraphDispatchConfiguration;

        public OfficeMathParagraphDispatchRoute(DocxParserProcessingContext docxParserContext, ActiveDispatchRoutesService activeDispatchRoutesService, OfficeMathParagraphDispatchConfiguration officeMathParagraphDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _officeMathParagraphDispatchConfiguration = officeMathParagraphDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "m:oMathPara")
            {
                return;
            }

            // Setting the flag before dispatch means the routes run under this configuration
            // already see the entity as handled.
            _docxParserContext.SetEntityHandled();

            _activeDispatchRoutesService.Process(entity.EntityType, _officeMathParagraphDispatchConfiguration);
        }
    }
}
