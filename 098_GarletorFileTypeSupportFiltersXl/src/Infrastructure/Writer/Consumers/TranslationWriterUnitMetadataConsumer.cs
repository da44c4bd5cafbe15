using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.BaseCommonConsumers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Contexts;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer.Consumers
{
    /// <summary>
    /// Tells the writer when it is inside the unit metadata of the source or target, where the
    /// marks' text is written by the metadata content consumer.
    /// </summary>
    internal class TranslationWriterUnitMetadataConsumer : TranslationUnitMetadataConsumerBase
    {
        public TranslationWriterUnitMetadataConsumer(TranslationUnitMetadataContext context) : base(context)
        {
        }

        public override void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            Context.IsProcessingMetadata = message.NodeType == XmlNodeType.Element;
        }
    }
}
