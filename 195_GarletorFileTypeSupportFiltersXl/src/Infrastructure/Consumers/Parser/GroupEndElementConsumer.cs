using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// The end of a group: the whitespace and formatting it gave the units in it no longer apply.
    /// </summary>
    internal class GroupEndElementConsumer : GroupElementConsumerBase, IConsume<XmlNodeParsed>
    {
        public GroupEndElementConsumer(ParserProcessingContext context, MarkupBuilder builder) : base(context, builder)
        {
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.EndElement || !CanConsume(message))
            {
                return;
            }

            HandleNode(message);
        }
    }
}
