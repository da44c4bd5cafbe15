/*
 * Drives parsing of a whole Markdig document by publishing its blocks through the message bus.
 * Link reference definitions are held back during that pass and published afterwards. BlockIndex
 * is first rewound to the position recorded for their group, so the definitions are emitted last
 * but keep their original block numbers.
 */
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class MarkdownDocumentConsumer : Consumer<Message<MarkdownDocument>>
    {
        private readonly IMessageBus _messageBus;
        private readonly ParserContext _parserContext;

        public MarkdownDocumentConsumer(IMessageBus messageBus, ParserContext parserContext)
        {
            _messageBus = messageBus;
            _parserContext = parserContext;
        }

        public override void Consume(Message<MarkdownDocument> message)
        {
            // parse all the document
            _messageBus.Publish(message.Element as ContainerBlock);
            if (_parserContext.LinkReferenceDefinitionGroup == null) return;

            // If link reference definition group exists, then parse it
            _parserContext.BlockIndex = _parserContext.LinkReferenceStartIndex;
            _messageBus.Publish(_parserContext.LinkReferenceDefinitionGroup as ContainerBlock);
        }
    }
}
