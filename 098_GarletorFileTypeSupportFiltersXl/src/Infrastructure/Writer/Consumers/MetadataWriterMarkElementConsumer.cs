/*
 * Tracks whether the writer is inside a metadata mark element by setting IsProcessingMark on the
 * shared TranslationUnitMetadataContext. MXliffFallbackConsumer reads this flag.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.BaseCommonConsumers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Contexts;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer.Consumers
{
    internal class MetadataWriterMarkElementConsumer : MetadataMarkConsumerBase
    {
        public MetadataWriterMarkElementConsumer(TranslationUnitMetadataContext context) : base(context)
        {
        }

        public override void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message)) return;
            // Any accepted node that is not an Element clears the flag. For example, an accepted
            // start element sets it to true, and an accepted end element then sets it back to
            // false.
            Context.IsProcessingMark = message.NodeType == XmlNodeType.Element;
        }
    }
}
