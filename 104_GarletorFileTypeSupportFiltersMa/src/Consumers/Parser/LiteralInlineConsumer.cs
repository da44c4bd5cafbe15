/*
 * Appends the text of each literal inline as a plain text item to whatever container
 * ParagraphUnitContext currently holds. Any formatting therefore comes only from the container
 * that is current when the literal is reached.
 */
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class LiteralInlineConsumer : Consumer<Message<LiteralInline>>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public LiteralInlineConsumer(
            ParagraphUnitContext paragraphUnitContext,
            IGarletorFrameworkService garletorFrameworkService)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public override void Consume(Message<LiteralInline> message)
        {
            // For a LiteralInline, ToString yields its literal content, such as "foo" for the
            // source text foo.
            var literalContent = message.Element.ToString();
            var text = _garletorFrameworkService.CreateText(literalContent);
            _paragraphUnitContext.AddToCurrentContainer(text);
        }
    }
}
