/*
 * Writes the text of a found text item to the XmlTextWriter, choosing between raw and escaped
 * output by the context's CDATA flag.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// Writes text, escaped, or raw inside a CDATA section.
    /// </summary>
    internal class TextFoundConsumer : IConsume<TextFound>
    {
        private readonly WriterProcessingContext _context;
        private readonly XmlTextWriter _writer;

        public TextFoundConsumer(WriterProcessingContext context, XmlTextWriter writer)
        {
            _context = context;
            _writer = writer;
        }

        public void Consume(TextFound message)
        {
            var text = message.Text.Properties.Text;
            // Inside a CDATA section the text goes out raw, since escaping there would put entity
            // references such as &amp; into the section's literal content. Outside it, WriteString
            // escapes characters such as < and &.
            if (_context.IsProcessingCData)
            {
                _writer.WriteRaw(text);
            }
            else
            {
                _writer.WriteString(text);
            }
        }
    }
}
