/*
 * Switches dispatch for text box content. Each w:txbxContent start or end tag is marked handled,
 * and its tag type is given to the active-routes service together with the text-box configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class TextBoxContentDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TextBoxContentDispatchConfiguration _textBoxContentDispatchConfiguration;

        public TextBoxContentDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatchRoutesService, TextBoxContentDispatchConfiguration textBoxContentDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _textBoxContentDispatchConfiguration = textBoxContentDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Matches by name only, so both opening and closing tags reach Handle.
            return entity.Name == "w:txbxContent";
        }

        public void Handle(Entity entity)
        {
            // Setting the flag makes WordDispatchRoute publish EntityHandled for this tag and skip
            // the paragraph unit output it performs for unhandled entities.
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _textBoxContentDispatchConfiguration);
        }
    }
}
