/*
 * Writes a link delimiter inline back out as its literal source text, then republishes the same
 * inline as a container so its children follow it in the current container.
 */
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class LinkDelimiterInlineConsumer : Consumer<Message<LinkDelimiterInline>>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IMessageBus _messageBus;

        public LinkDelimiterInlineConsumer(ParagraphUnitContext paragraphUnitContext, IGarletorFrameworkService garletorFrameworkService, IMessageBus messageBus)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _garletorFrameworkService = garletorFrameworkService;
            _messageBus = messageBus;
        }

        public override void Consume(Message<LinkDelimiterInline> message)
        {
            var delimiterInline = message.Element;
            var content = _garletorFrameworkService.CreateText(delimiterInline.ToLiteral());

            // The literal is added before the publish, so the delimiter text precedes anything its
            // children add to the same container.
            _paragraphUnitContext.AddToCurrentContainer(content);
            _messageBus.Publish<ContainerInline>(delimiterInline);
        }
    }
}
