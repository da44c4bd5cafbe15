/*
 * Marks the content control being parsed as a picture control: a w:picture tag that is not an end
 * tag sets the shared context's Type to "Picture".
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    internal class PictureStructuredDocumentTagRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _contentControlParserContext;

        public PictureStructuredDocumentTagRoute(ContentControlParserContext contentControlParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are excluded, so closing the element does not set the type a second time.
            return entity.Name == "w:picture" && entity.EntityType != EntityType.EndTag;
        }

        public void Handle(Entity entity)
        {
            // This replaces any type set earlier for the same control, just as DateRoute does with
            // "DatePicker".
            _contentControlParserContext.Type = "Picture";
        }
    }
}
