using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// Takes the whitespace and formatting a group gives the units in it; its end is the group end
    /// consumer's.
    /// </summary>
    internal class GroupElementConsumer : GroupElementConsumerBase, IConsume<XmlNodeParsed>
    {
        public GroupElementConsumer(ParserProcessingContext context, MarkupBuilder builder) : base(context, builder)
        {
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != System.Xml.XmlNodeType.Element || message.IsEmptyElement || !CanConsume(message))
            {
                return;
            }

            HandleNode(message);
        }
    }
}
