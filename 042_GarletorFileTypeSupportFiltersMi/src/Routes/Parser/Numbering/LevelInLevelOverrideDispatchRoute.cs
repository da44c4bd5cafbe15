/*
 * Claims lvl entities that sit inside a level override and sends their entity type, with the
 * level-in-level-override configuration, to the active dispatch routes service after marking the
 * entity as handled. Its match rule is the same as LevelDispatchRoute's; the difference is the
 * configuration it hands on.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class LevelInLevelOverrideDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly LevelInLevelOverrideDispatchConfiguration _configuration;
        private readonly DocxParserContext _docxParserContext;

        public LevelInLevelOverrideDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService,
            LevelInLevelOverrideDispatchConfiguration configuration, DocxParserContext docxParserContext)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _configuration = configuration;
            _docxParserContext = docxParserContext;
        }

        /// <summary>
        /// Start and end tags are not told apart here, so both are forwarded to the dispatch
        /// service.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("lvl");
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set before dispatch, the same order the other dispatch routes
            // use.
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _configuration);
        }
    }
}
