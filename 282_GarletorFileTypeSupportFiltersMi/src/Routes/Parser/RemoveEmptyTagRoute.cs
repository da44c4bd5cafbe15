using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    /// <summary>
    /// Acts on end tags while content controls are parsed. For each end tag it builds an empty
    /// start and end pair from the tag's name and asks for that pair to be replaced with nothing in
    /// the buffered content control XML. It does the same for an empty w:rPr pair in the buffered
    /// paragraph properties.
    /// </summary>
    internal class RemoveEmptyTagRoute
    {
        private readonly ContentControlParserContext _context;
        private readonly DocxParserProcessingContext _docxParserContext;

        public RemoveEmptyTagRoute(ContentControlParserContext context, DocxParserProcessingContext docxParserContext)
        {
            _context = context;
            _docxParserContext = docxParserContext;
        }

        public void Handle(Entity entity)
        {
            // Start tags and text are ignored, because an empty pair can only exist once its
            // closing tag has been read.
            if (entity.EntityType == EntityType.EndTag)
            {
                RemoveEmptyTags(entity);
            }
        }

        private void RemoveEmptyTags(Entity entity)
        {
            // For an end tag named w:tag the pattern is "<w:tag></w:tag>"; only an exact empty
            // pair with no attributes or whitespace matches.
            var pattern = string.Format("<{0}></{0}>", entity.Name);
            // The content control buffer may be null, for example outside a content control, and
            // then it is skipped.
            if (_context.ContentControlInnerXml != null)
            {
                _context.ContentControlInnerXml.Replace(pattern, string.Empty);
            }
            if (_docxParserContext.ParagraphProperties.Length > 0)
            {
                // This pattern is always w:rPr, whatever name the current end tag has.
                var paraPrPattern = string.Format("<{0}></{0}>", "w:rPr");
                _docxParserContext.ParagraphProperties.Replace(paraPrPattern, string.Empty);
            }
        }
    }
}
