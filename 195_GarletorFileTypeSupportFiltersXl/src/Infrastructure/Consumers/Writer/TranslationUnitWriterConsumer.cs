using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// At the start of each trans-unit of the original, takes the paragraph unit the parser made of
    /// it (with its sub paragraph units) as the one being written.
    /// </summary>
    internal class TranslationUnitWriterConsumer : IConsume<XmlNodeParsed>
    {
        private readonly WriterProcessingContext _context;

        public TranslationUnitWriterConsumer(WriterProcessingContext context)
        {
            _context = context;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element || message.IsEmptyElement || !message.Name.Equals("trans-unit", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            _context.IsProcessingTransUnit = true;
            _context.TakeNextParagraphUnit();
        }
    }
}
