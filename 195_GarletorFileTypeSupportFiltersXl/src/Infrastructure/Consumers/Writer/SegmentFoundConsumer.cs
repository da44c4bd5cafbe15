using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// Writes a segment: in a seg-source or target of a unit written in segments as a segment
    /// marker (mrk mtype="seg") with the segment's id around its content, elsewhere as its content
    /// alone.
    /// </summary>
    internal class SegmentFoundConsumer : IConsume<SegmentFound>
    {
        private readonly WriterProcessingContext _context;
        private readonly MarkupDataEventsPublisher _publisher;
        private readonly GeneralSettings _generalSettings;
        private readonly XmlTextWriter _writer;

        public SegmentFoundConsumer(WriterProcessingContext context, MarkupDataEventsPublisher publisher, GeneralSettings generalSettings, XmlTextWriter writer)
        {
            _context = context;
            _publisher = publisher;
            _generalSettings = generalSettings;
            _writer = writer;
        }

        public void Consume(SegmentFound message)
        {
            var writeMarker = (_context.IsProcessingSegSource || _context.IsProcessingTarget) && _context.SourceIsSegmented && !_generalSettings.IgnoreSegmentation;
            if (writeMarker)
            {
                _writer.WriteStartElement("mrk");
                _writer.WriteAttributeString("mtype", "seg");
                _writer.WriteAttributeString("mid", message.Segment.Properties.Id.Id);
            }

            _publisher.PublishEventsFrom(message.Segment);

            if (writeMarker)
            {
                _writer.WriteFullEndElement();
            }
        }
    }
}
