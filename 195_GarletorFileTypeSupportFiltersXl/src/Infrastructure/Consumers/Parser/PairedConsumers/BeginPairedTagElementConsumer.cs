using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers
{
    /// <summary>
    /// Keeps the start of a bpt element with content; its code text is collected as inline text
    /// until its end element makes the placeholder.
    /// </summary>
    internal class BeginPairedTagElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;

        public BeginPairedTagElementConsumer(ParserProcessingContext context)
        {
            _context = context;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element || message.IsEmptyElement || !message.Name.Equals("bpt", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (!_context.IsProcessingTransUnit || _context.IsProcessingAltTrans || !_context.IsProcessingValid())
            {
                return;
            }

            _context.PairedTagData.StartTag = message;
            _context.PairedTagData.InlineText.Length = 0;
            _context.ContainerHistory.Push(ContainerType.Placeholder);
        }
    }
}
