/*
 * Picks out the a:extLst element. On handling, it flags the shared parser context and then hands
 * the element's entity type and the extension-list dispatch configuration to the active-dispatch
 * service. It follows the same pattern as the footnotes and endnotes dispatch routes and differs
 * only in the element name and configuration it uses. Its constructor also takes its arguments in
 * a different order from those routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class ExtensionListDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly DocxParserContext _docxParserContext;
        private readonly ExtensionListDispatchConfiguration _configuration;

        public ExtensionListDispatchRoute(DocxParserContext docxParserContext, ExtensionListDispatchConfiguration configuration, ActiveDispatchRoutesService activeDispatch)
        {
            _docxParserContext = docxParserContext;
            _configuration = configuration;
            _activeDispatch = activeDispatch;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "a:extLst";
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _configuration);
        }
    }
}
