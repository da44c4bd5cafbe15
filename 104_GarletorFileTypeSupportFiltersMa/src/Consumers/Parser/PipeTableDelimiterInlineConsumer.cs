/*
 * Writes the pipe table delimiter's literal text into the current container of
 * ParagraphUnitContext as plain text. It then publishes the delimiter's own child inlines, so the
 * content that follows the pipe lands after it.
 */
using Markdig.Extensions.Tables;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class PipeTableDelimiterInlineConsumer : Consumer<Message<PipeTableDelimiterInline>>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IMessageBus _messageBus;

        public PipeTableDelimiterInlineConsumer(
            ParagraphUnitContext paragraphUnitContext,
            IGarletorFrameworkService garletorFrameworkService,
            IMessageBus messageBus)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _garletorFrameworkService = garletorFrameworkService;
            _messageBus = messageBus;
        }

        public override void Consume(Message<PipeTableDelimiterInline> message)
        {
            var pipeTableDelimiterInline = message.Element;
            // ToLiteral gives the delimiter's source text.
            var text = _garletorFrameworkService.CreateText(pipeTableDelimiterInline.ToLiteral());
            // Added before the children are published, so the pipe character comes before the
            // inline content the delimiter contains.
            _paragraphUnitContext.AddToCurrentContainer(text);    
            _messageBus.Publish(pipeTableDelimiterInline as ContainerInline);
        }
    }
}
