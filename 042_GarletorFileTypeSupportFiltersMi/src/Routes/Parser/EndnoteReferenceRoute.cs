/*
 * Hands each w:endnoteReference entity to the endnote reference consumer, after marking it handled
 * on the shared parser context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// An endnote reference in the text (w:endnoteReference) goes to its consumer, which reads
    /// the note it names.
    /// </summary>
    internal class EndnoteReferenceRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly EndnoteReferenceConsumer _endnoteReferenceConsumer;

        public EndnoteReferenceRoute(DocxParserContext docxParserContext, EndnoteReferenceConsumer endnoteReferenceConsumer)
        {
            _docxParserContext = docxParserContext;
            _endnoteReferenceConsumer = endnoteReferenceConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // The name alone decides, with no end-tag check, so an end tag of this element reaches
            // the consumer as well.
            return entity.Name == "w:endnoteReference";
        }

        public void Handle(Entity entity)
        {
            // The handled mark is set on the shared parser context before the consumer reads the
            // entity.
            _docxParserContext.SetEntityHandled();
            _endnoteReferenceConsumer.Consume(entity);
        }
    }
}
