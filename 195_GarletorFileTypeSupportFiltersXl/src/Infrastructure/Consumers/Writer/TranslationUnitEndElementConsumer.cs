using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// After the end of a trans-unit is written, the writer is outside any unit again. Registered
    /// after the consumers that write the end.
    /// </summary>
    internal class TranslationUnitEndElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly WriterProcessingContext _context;

        public TranslationUnitEndElementConsumer(WriterProcessingContext context)
        {
            _context = context;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.EndElement || !message.Name.Equals("trans-unit", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            _context.IsProcessingTransUnit = false;
            _context.EndParagraphUnit();
        }
    }
}
