/*
 * Routes the w:ftr root element of a footer part into the footer dispatch configuration. On a
 * match it marks the entity handled on the shared parser context. It then passes the entity's
 * type, with the footer configuration, to the active dispatch routes service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.FileRootEntity
{
    internal class FooterFileRootDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly FooterDispatchConfiguration _footerDispatchConfiguration;

        public FooterFileRootDispatchRoute(DocxParserContext docxParserContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            FooterDispatchConfiguration footerDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _footerDispatchConfiguration = footerDispatchConfiguration;
        }

        #region IRoute impl.
        /// <summary>
        /// Matches on the element name alone, so any entity named w:ftr reaches Handle, whatever
        /// its entity type, and is dispatched with that type.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:ftr";
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _footerDispatchConfiguration);
        }
        #endregion
    }
}
