/*
 * Walks the child blocks of a Markdig container one level deep and publishes each on the message
 * bus under its concrete type, so that the consumer registered for that type handles it. A nested
 * container is published as a ContainerBlock message. Each leaf advances the shared
 * ParserContext.BlockIndex after it is published. Progress is reported once for each top-level
 * block of the document.
 */
using System.Linq;
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Parser.Admonitions;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    /// <summary>
    /// Publishes the blocks of a container, each as its own block type, so that its consumer gets it. A container
    /// without its own consumer (a table, its rows and cells) is walked the same way. Leaf blocks are numbered in
    /// document order by <see cref="ParserContext.BlockIndex"/>, which the writer finds them by again.
    /// </summary>
    internal class ContainerBlockConsumer : Consumer<Message<ContainerBlock>>
    {
        private readonly IMessageBus _messageBus;
        private readonly ParserContext _parserContext;
        private readonly IProgressReporter _progressReporter;

        public ContainerBlockConsumer(IMessageBus messageBus, ParserContext parserContext, IProgressReporter progressReporter)
        {
            _messageBus = messageBus;
            _parserContext = parserContext;
            _progressReporter = progressReporter;
        }

        public override void Consume(Message<ContainerBlock> message)
        {
            var isDocument = message.Element is MarkdownDocument;
            // A snapshot of the children is walked, so changes made to this container while its
            // blocks are published don't change which blocks are visited.
            foreach (var block in message.Element.ToList())
            {
                Publish(block);

                // The index is raised after publishing, so a leaf's consumer sees that leaf's own
                // index. Leaves that no case publishes still take a number, so the numbering stays
                // the same for the writer.
                if (block is LeafBlock)
                {
                    _parserContext.BlockIndex++;
                }

                // Progress goes by the document's own blocks.
                if (isDocument)
                {
                    // Nested containers report nothing, so a document with five top-level blocks
                    // reports five times, however deep its lists go.
                    _progressReporter.ReportProgress();
                }
            }
        }

        private void Publish(Block block)
        {
            // ContainerBlock comes last because list, list item, quote and link reference group
            // blocks derive from it and need their own cases first. CodeBlock also takes fenced
            // code. A block that matches no case is not published at all.
            switch (block)
            {
                case HeadingBlock heading:
                    _messageBus.Publish(heading);
                    break;
                case ParagraphBlock paragraph:
                    _messageBus.Publish(paragraph);
                    break;
                case AdmonitionBlock admonition:
                    _messageBus.Publish(admonition);
                    break;
                case CodeBlock code:
                    _messageBus.Publish(code);
                    break;
                case HtmlBlock html:
                    _messageBus.Publish(html);
                    break;
                case LinkReferenceDefinition linkReferenceDefinition:
                    _messageBus.Publish(linkReferenceDefinition);
                    break;
                case LinkReferenceDefinitionGroup linkReferenceDefinitionGroup:
                    _messageBus.Publish(linkReferenceDefinitionGroup);
                    break;
                case QuoteBlock quote:
                    _messageBus.Publish(quote);
                    break;
                case ListBlock list:
                    _messageBus.Publish(list);
                    break;
                case ListItemBlock listItem:
                    _messageBus.Publish(listItem);
                    break;
                case ContainerBlock container:
                    _messageBus.Publish(container);
                    break;
            }
        }
    }
}
