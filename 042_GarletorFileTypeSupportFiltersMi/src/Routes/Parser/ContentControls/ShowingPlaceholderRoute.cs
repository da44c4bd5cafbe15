/*
 * Flags that the content control being parsed is showing its placeholder text: any w:showingPlcHdr
 * entity other than an end tag sets IsShowingPlaceholderText to true.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    internal class ShowingPlaceholderRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _contentControlParserContext;

        public ShowingPlaceholderRoute(ContentControlParserContext contentControlParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:showingPlcHdr" && entity.EntityType != EntityType.EndTag;
        }

        public void Handle(Entity entity)
        {
            // This route only ever raises the flag; it never clears it.
            _contentControlParserContext.IsShowingPlaceholderText = true;
        }
    }
}
