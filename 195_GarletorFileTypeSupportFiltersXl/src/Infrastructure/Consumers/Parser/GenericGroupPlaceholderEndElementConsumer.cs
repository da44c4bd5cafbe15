/*
 * Handles the end element of a g inside a trans-unit's content and closes the tag pair its start
 * opened. The closing tag's content and metadata are built from the end element itself.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// Closes the tag pair a g element with content opened.
    /// </summary>
    internal class GenericGroupPlaceholderEndElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public GenericGroupPlaceholderEndElementConsumer(ParserProcessingContext context, MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            // The match here is case-sensitive, so only a lowercase g end element is handled.
            if (message.NodeType != XmlNodeType.EndElement || !message.Name.Equals("g"))
            {
                return;
            }

            // An end inside an alternative translation, outside a trans-unit, or while processing
            // is not valid adds no markup.
            if (!_context.IsProcessingTransUnit || _context.IsProcessingAltTrans || !_context.IsProcessingValid())
            {
                return;
            }

            var tagBuilder = new TagBuilder(message, true);
            _builder.MarkupTagBuilder.EndTagPair(tagBuilder.BuildContent(false), tagBuilder.BuildMetadata(null));
        }
    }
}
