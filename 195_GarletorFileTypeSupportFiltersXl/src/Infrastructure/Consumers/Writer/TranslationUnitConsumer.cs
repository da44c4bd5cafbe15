using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// Writes the start of a trans-unit with the attributes the file type writes anew from the
    /// paragraph unit (such as its status or match value) routed to their consumers.
    /// </summary>
    internal class TranslationUnitConsumer : ICanConsume<XmlNodeParsed>
    {
        private readonly WriterProcessingContext _context;
        private readonly MessageWithRoutedAttributesWriter _writer;

        public TranslationUnitConsumer(WriterProcessingContext context, MessageWithRoutedAttributesWriter writer)
        {
            _context = context;
            _writer = writer;
        }

        public bool CanConsume(XmlNodeParsed message)
        {
            return message.NodeType == XmlNodeType.Element && _context.CurrentParagraphUnit != null && "trans-unit".Equals(message.Name, StringComparison.OrdinalIgnoreCase);
        }

        public void Consume(XmlNodeParsed message)
        {
            _writer.Write(message);
        }
    }
}
