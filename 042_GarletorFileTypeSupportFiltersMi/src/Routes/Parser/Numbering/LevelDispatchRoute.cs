/*
 * Claims every entity whose local name is lvl, marks it as handled in the shared parser context,
 * and passes its entity type together with the level dispatch configuration to the active dispatch
 * routes service. No level data is read here; the routes chosen through the configuration do that
 * work.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class LevelDispatchRoute : IRoute<Entity>
    {
        private readonly LevelDispatchConfiguration _configuration;
        private readonly ActiveDispatchRoutesService _dispatchRoutesService;
        private readonly DocxParserContext _docxParserContext;

        public LevelDispatchRoute(DocxParserContext docxParserContext,
            ActiveDispatchRoutesService dispatchRoutesService, LevelDispatchConfiguration configuration)
        {
            _docxParserContext = docxParserContext;
            _dispatchRoutesService = dispatchRoutesService;
            _configuration = configuration;
        }

        /// <summary>
        /// Only the local name is checked, so start and end tags of lvl both match and both reach
        /// the dispatch service.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("lvl");
        }

        public void Handle(Entity entity)
        {
            // The entity is flagged as handled first, and only then is the dispatch service called
            // with this route's configuration.
            _docxParserContext.SetEntityHandled();
            _dispatchRoutesService.Process(entity.EntityType, _configuration);
        }
    }
}
