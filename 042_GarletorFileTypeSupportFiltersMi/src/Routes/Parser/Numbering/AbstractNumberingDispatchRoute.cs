/*
 * Marks an abstractNum element as handled in DocxParserContext. It then hands the element's entity
 * type, together with the abstract-numbering dispatch configuration, to
 * ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class AbstractNumberingDispatchRoute: IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly AbstractNumberingDispatchCongifuration _dispatchCongifuration;
        private readonly DocxParserContext _docxParserContext;

        public AbstractNumberingDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatchRoutesService,
            AbstractNumberingDispatchCongifuration dispatchCongifuration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchCongifuration = dispatchCongifuration;
        }

        /// <summary>
        /// Matches on local name only, so both start and end tags of abstractNum reach Handle.
        /// AbstractNumberingRoute, by contrast, skips end tags.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("abstractNum");
        }

        public void Handle(Entity entity)
        {
            // The entity is flagged as handled before the dispatch service is called. Only the
            // entity type is passed on, not the entity or its attributes.
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchCongifuration);
        }
    }
}
