/*
 * Adds a seg-source element right after a trans-unit's source element when the paragraph's source
 * was segmented and the input has no seg-source of its own. CanConsume fires on the closing tag or
 * empty tag of source inside a trans-unit. Consume then publishes the current paragraph unit's
 * source content inside a new seg-source element, while the shared context flag marks that
 * seg-source is being written.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    internal class SegSourceWriterConsumer : ICanConsume<XmlNodeParsed>
    {
        private readonly WriterProcessingContext _context;
        private readonly GeneralSettings _generalSettings;
        private readonly System.Xml.XmlTextWriter _writer;
        private readonly MarkupDataEventsPublisher _publisher;

        public SegSourceWriterConsumer(WriterProcessingContext writerProcessingContext, GeneralSettings generalSettings, System.Xml.XmlTextWriter textWriter, MarkupDataEventsPublisher publisher)
        {
            _context = writerProcessingContext;
            _generalSettings = generalSettings;
            _publisher = publisher;
            _writer = textWriter;
        }


        public void Consume(XmlNodeParsed message)
        {
            // An EndElement node still has source open on the writer, so it is closed before the
            // sibling starts; an empty source element is not closed here.
            if (!message.IsEmptyElement)
                _writer.WriteEndElement();

            // The flag is set around publishing so that readers of the context, such as
            // PublishEventsFromCurrentParagraph, treat the content as seg-source. It is cleared
            // afterwards.
            _context.IsProcessingSegSource = true;

            _writer.WriteStartElement("seg-source");
            _publisher.PublishEventsFrom(_context.CurrentParagraphUnit.Source);
            _writer.WriteEndElement();

            _context.IsProcessingSegSource = false;
        }

        public bool CanConsume(XmlNodeParsed message)
        {
            if (!_context.IsProcessingTransUnit)
                return false;

            if (!string.Equals(message.Name, "source", StringComparison.OrdinalIgnoreCase))
                return false;

            if (message.NodeType != System.Xml.XmlNodeType.EndElement && !message.IsEmptyElement)
                return false;

            if (!_context.SourceIsSegmented || _generalSettings.IgnoreSegmentation)
                return false;

            // An existing seg-source in the input suppresses this one, so the element is not
            // written twice.
            if (_context.SegSourceElementExists)
                return false;

            return true;
        }
    }
}
