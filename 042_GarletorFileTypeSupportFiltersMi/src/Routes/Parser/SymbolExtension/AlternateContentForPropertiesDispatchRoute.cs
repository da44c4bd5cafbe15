/*
 * Starts buffering symbol-extension properties when an mc:AlternateContent tag is met, and
 * switches the active dispatch routes for it. The start tag empties the shared
 * SymbolExtensionContext.Properties buffer and becomes its first item, so routes that collect
 * properties later append after it. Both start and end tags are marked handled and passed, with
 * their tag type, to the active-routes service, whose Configuration holds the route set
 * WordDispatchRoute walks.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.SymbolExtension;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.SymbolExtension
{
    internal class AlternateContentForPropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly AlternateContentForPropertiesDispatchConfiguration _configuration;
        private readonly DocxParserContext _docxParserContext;
        private readonly SymbolExtensionContext _extensionContext;

        public AlternateContentForPropertiesDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService, AlternateContentForPropertiesDispatchConfiguration configuration, DocxParserContext docxParserContext, SymbolExtensionContext extensionContext)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _configuration = configuration;
            _docxParserContext = docxParserContext;
            _extensionContext = extensionContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Matches by name only, so the closing tag is routed here as well as the opening one.
            return entity.Name == "mc:AlternateContent";
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                // Clearing first drops any properties left from an earlier AlternateContent block.
                _extensionContext.Properties.Clear();
                _extensionContext.Properties.Append(entity);
            }

            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _configuration);
        }
    }
}
