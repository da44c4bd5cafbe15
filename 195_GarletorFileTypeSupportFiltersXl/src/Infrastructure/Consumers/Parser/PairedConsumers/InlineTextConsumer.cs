using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers
{
    /// <summary>
    /// Collects the code text inside a placeholder or paired tag element (ph, it, bpt, ept) as the
    /// inline text the tag shows.
    /// </summary>
    internal class InlineTextConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;

        public InlineTextConsumer(ParserProcessingContext context)
        {
            _context = context;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Text && message.NodeType != XmlNodeType.Whitespace && message.NodeType != XmlNodeType.CDATA)
            {
                return;
            }

            if (!_context.IsProcessingTransUnit || _context.IsProcessingAltTrans)
            {
                return;
            }

            var container = _context.ContainerHistory.Current;
            if (container == ContainerType.Placeholder || container == ContainerType.TagPair)
            {
                _context.PairedTagData.InlineText.Append(message.Value);
            }
        }
    }
}
