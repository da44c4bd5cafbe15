/*
 * Writes the value of a parsed node as text content through the mxliff writer, but only for nodes
 * that the inherited MetadataMarkContentConsumerBase check accepts. Whether a node qualifies is
 * decided from the shared TranslationUnitMetadataContext.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.BaseCommonConsumers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Contexts;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer.Consumers
{
    internal class MetadataWriterContentConsumer : MetadataMarkContentConsumerBase
    {
        private readonly MXliffXmlWriter _writer;

        public MetadataWriterContentConsumer(TranslationUnitMetadataContext context, MXliffXmlWriter writer) : base(context)
        {
            _writer = writer;
        }

        public override void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message)) return;
            // message.Value is passed to WriteTextContent unchanged.
            _writer.WriteTextContent(message.Value);
        }
    }
}
