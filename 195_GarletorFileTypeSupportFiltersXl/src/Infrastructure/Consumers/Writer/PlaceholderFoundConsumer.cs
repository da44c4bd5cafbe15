using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// Writes a placeholder as the element its metadata describes, or its tag content where it has
    /// none.
    /// </summary>
    internal class PlaceholderFoundConsumer : IConsume<PlaceholderFound>
    {
        private readonly XmlNodeFromMetadataWriterService _writer;

        public PlaceholderFoundConsumer(XmlNodeFromMetadataWriterService writer)
        {
            _writer = writer;
        }

        public void Consume(PlaceholderFound message)
        {
            _writer.WriteNode(message.Tag.Properties);
        }
    }
}
