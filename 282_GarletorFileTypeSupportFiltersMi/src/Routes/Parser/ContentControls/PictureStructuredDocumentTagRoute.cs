/*
 * Marks the current content control as a picture: any entity named "w:picture" that is not an end
 * tag sets the shared parser context's Type to "Picture"; every other entity is ignored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls
{
    class PictureStructuredDocumentTagRoute
    {
        private readonly ContentControlParserContext _contentControlParserContext;

        public PictureStructuredDocumentTagRoute(ContentControlParserContext contentControlParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
        }

        public void Handle(Entity entity)
        {
            // Unlike DateRoute, which requires a start tag, this excludes only end tags, so any
            // other entity type carrying the name "w:picture" also sets the type.
            if (entity.Name == "w:picture" && entity.EntityType != EntityType.EndTag)
            {
                _contentControlParserContext.Type = "Picture";
            }
        }
    }
}
