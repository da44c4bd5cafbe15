/*
 * On every end tag, strips empty element pairs from buffered content-control XML and empty run
 * property pairs from buffered paragraph properties.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class RemoveEmptyTagRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _context;
        private readonly DocxParserContext _docxParserContext;

        public RemoveEmptyTagRoute(ContentControlParserContext context, DocxParserContext docxParserContext)
        {
            _context = context;
            _docxParserContext = docxParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.EntityType == Core.Infrastructure.MarkupReader.EntityType.EndTag;
        }

        public void Handle(Entity entity)
        {
            RemoveEmptyTags(entity);
        }

        private void RemoveEmptyTags(Entity entity)
        {
            // The pattern is built from the closing element's name: for an end tag w:sdtPr it is
            // <w:sdtPr></w:sdtPr>. The null check skips this when no content-control XML is
            // buffered.
            if (_context.ContentControlInnerXml != null)
                _context.ContentControlInnerXml.Replace($"<{entity.Name}></{entity.Name}>", string.Empty);
            // Here the pattern is fixed to the empty w:rPr pair whatever the end tag is, and an
            // empty buffer is skipped.
            if (_docxParserContext.ParagraphProperties.Length > 0)
                _docxParserContext.ParagraphProperties.Replace("<w:rPr></w:rPr>", string.Empty);
        }
    }
}
