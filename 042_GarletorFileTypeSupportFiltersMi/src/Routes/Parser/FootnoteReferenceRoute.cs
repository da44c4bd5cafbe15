/*
 * Hands each w:footnoteReference entity to the footnote reference consumer, after marking it
 * handled on the shared parser context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// A footnote reference in the text (w:footnoteReference) goes to its consumer, which reads
    /// the note it names.
    /// </summary>
    internal class FootnoteReferenceRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly FootnoteReferenceConsumer _footnoteReferenceConsumer;

        public FootnoteReferenceRoute(DocxParserContext docxParserContext, FootnoteReferenceConsumer footnoteReferenceConsumer)
        {
            _docxParserContext = docxParserContext;
            _footnoteReferenceConsumer = footnoteReferenceConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // The name alone decides, with no end-tag check, so an end tag of this element reaches
            // the consumer as well.
            return entity.Name == "w:footnoteReference";
        }

        public void Handle(Entity entity)
        {
            // The handled mark is set on the shared parser context before the consumer reads the
            // entity.
            _docxParserContext.SetEntityHandled();
            _footnoteReferenceConsumer.Consume(entity);
        }
    }
}
