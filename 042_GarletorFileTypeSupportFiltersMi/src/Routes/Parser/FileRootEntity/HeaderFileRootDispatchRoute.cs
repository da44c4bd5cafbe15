/*
 * Routes the w:hdr root element of a header part into the header dispatch configuration. On a
 * match it marks the entity handled on the shared parser context. It then passes the entity's
 * type, with the header configuration, to the active dispatch routes service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.FileRootEntity
{
    internal class HeaderFileRootDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly HeaderDispatchConfiguration _headerDispatchConfiguration;

        public HeaderFileRootDispatchRoute(DocxParserContext docxParserContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            HeaderDispatchConfiguration headerDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _headerDispatchConfiguration = headerDispatchConfiguration;
        }

        #region IRoute impl.
        /// <summary>
        /// Virtual, as is Handle, so a derived route can change the match or the dispatch. Here any
        /// entity named w:hdr matches, whatever its entity type.
        /// </summary>
        public virtual bool CanHandle(Entity entity)
        {
            return entity.Name == "w:hdr";
        }

        public virtual void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _headerDispatchConfiguration);
        }
        #endregion
    }
}
