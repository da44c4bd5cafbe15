/*
 * Watches for m:oMath entities and, for each one, flags it as handled in the processing context
 * before passing its entity type and the office math dispatch configuration to the active dispatch
 * routes service; other names return at once.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Equation
{
    internal class OfficeMathDispatchRoute
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly OfficeMathDispatchConfiguration _officeMathDispatchConfiguration;

        public OfficeMathDispatchRoute(DocxParserProcessingContext docxParserContext, ActiveDispatchRoutesService activeDispatchRoutesService, OfficeMathDispatchConfiguration officeMathDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _officeMathDispatchConfiguration = officeMathDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "m:oMath")
            {
                return;
            }

            // The handled flag is set first, so it is in place while the configured routes process
            // this entity.
            _docxParserContext.SetEntityHandled();

            _activeDispatchRoutesService.Process(entity.EntityType, _officeMathDispatchConfiguration);
        }
    }
}
