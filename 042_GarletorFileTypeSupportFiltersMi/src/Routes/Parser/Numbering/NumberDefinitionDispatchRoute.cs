/*
 * Claims num entities, marks each one as handled, and hands its entity type with the numbering
 * definition configuration to the active dispatch routes service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class NumberDefinitionDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly DocxParserContext _docxParserContext;
        private readonly NumberingDefinitionDispatchConfiguration _configuration;

        public NumberDefinitionDispatchRoute(DocxParserContext docxParserContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            NumberingDefinitionDispatchConfiguration configuration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _configuration = configuration;
        }

        /// <summary>
        /// The match looks at the local name only, so both the opening and the closing num tag are
        /// dispatched.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("num");
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set before dispatch, the same as in the other dispatch routes of
            // this folder.
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _configuration);
        }
    }
}
