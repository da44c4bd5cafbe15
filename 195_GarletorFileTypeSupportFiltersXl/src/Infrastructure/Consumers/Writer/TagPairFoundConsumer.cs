using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// Writes a tag pair that came from the file: a CDATA pair as a CDATA section, any other as the
    /// elements its start and end tags describe, with its content in between.
    /// </summary>
    internal class TagPairFoundConsumer : TagPairFoundConsumerBase
    {
        private readonly XmlNodeFromMetadataWriterService _writer;
        private readonly CDataWriter _cDataWriter;

        public TagPairFoundConsumer(MarkupDataEventsPublisher eventsPublisher, XmlNodeFromMetadataWriterService writer, CDataWriter cDataWriter)
            : base(eventsPublisher)
        {
            _writer = writer;
            _cDataWriter = cDataWriter;
        }

        public override void Consume(TagPairFound message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            var tagPair = message.TagPair;
            if (new MetadataWrapper(tagPair.StartTagProperties).IsCData())
            {
                _cDataWriter.WriteStart();
                PublishInnerMarkupDataFound(tagPair);
                _cDataWriter.WriteEnd();
                return;
            }

            _writer.WriteNode(tagPair.StartTagProperties);
            PublishInnerMarkupDataFound(tagPair);
            _writer.WriteNode(tagPair.EndTagProperties);
        }
    }
}
