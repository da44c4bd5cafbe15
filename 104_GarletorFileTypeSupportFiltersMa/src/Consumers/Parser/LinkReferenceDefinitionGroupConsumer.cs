/*
 * Stores the link reference definition group on ParserContext instead of emitting it, saving its
 * first block index and moving BlockIndex past its definitions; with BlockIndex 5 and three
 * definitions, the start becomes 5 and BlockIndex becomes 8.
 */
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class LinkReferenceDefinitionGroupConsumer : Consumer<Message<LinkReferenceDefinitionGroup>>
    {
        private readonly ParserContext _parserContext;

        public LinkReferenceDefinitionGroupConsumer(ParserContext parserContext)
        {
            _parserContext = parserContext;
        }

        public override void Consume(Message<LinkReferenceDefinitionGroup> message)
        {
            _parserContext.LinkReferenceDefinitionGroup = message.Element;
            _parserContext.LinkReferenceStartIndex = _parserContext.BlockIndex;
            _parserContext.BlockIndex += message.Element.Count;
        }
    }
}
