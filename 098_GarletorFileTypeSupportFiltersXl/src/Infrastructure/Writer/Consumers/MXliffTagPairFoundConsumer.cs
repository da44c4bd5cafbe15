/*
 * Writes a paired tag back to mxliff output. The start tag's "OriginalTagText" metadata is written
 * as the opening tag, the inner markup is published, and then the closing tag is written. This
 * order keeps the inner content nested between the two tags.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer.Consumers
{
	internal class MXliffTagPairFoundConsumer : TagPairFoundConsumerBase
    {
        private readonly MXliffXmlWriter _mXliffXmlWriter;

        public MXliffTagPairFoundConsumer(MarkupDataEventsPublisher eventsPublisher, MXliffXmlWriter mXliffXmlWriter) : base(eventsPublisher)
        {
            _mXliffXmlWriter = mXliffXmlWriter;
		}

        public override void Consume(TagPairFound message)
        {
            if (!CanConsume(message)) return;

            var tagPair = message.TagPair;

            // Both the start tag and the end tag are written from the start tag's metadata. The
            // end tag's own properties are not read here.
            string metadataStringValue = tagPair.StartTagProperties.GetMetaData("OriginalTagText");
            _mXliffXmlWriter.WriteStartTag(metadataStringValue);

            // The inner content is published between the two writes. Any nested tags or text
            // therefore land inside this pair in the output.
            PublishInnerMarkupDataFound(tagPair);

            _mXliffXmlWriter.WriteEndTag(metadataStringValue);
        }
    }
}
