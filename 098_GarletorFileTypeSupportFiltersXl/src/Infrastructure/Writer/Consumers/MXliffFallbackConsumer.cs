/*
 * Wraps the generic fallback node writer for mxliff output. It drops text nodes while the shared
 * TranslationUnitMetadataContext has both IsProcessingMark and IsProcessingMetadata set.
 * MetadataWriterMarkElementConsumer sets the mark flag, and MetadataWriterContentConsumer writes
 * text through the mxliff writer.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Contexts;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer.Consumers
{
	internal class MXliffFallbackConsumer : FallbackXmlNodeWriter
	{
		private readonly TranslationUnitMetadataContext _metadataContext;

		public MXliffFallbackConsumer(WriterProcessingContext context, XmlTextWriter writer, TranslationUnitMetadataContext metadataContext) : base(context, writer)
		{
			_metadataContext = metadataContext;
		}

		public override void Consume(XmlNodeParsed message)
		{
			// The node is skipped only when all three conditions hold. Elements, and text outside
			// a metadata mark, still reach base.Consume.
			if (_metadataContext.IsProcessingMark && message.NodeType == XmlNodeType.Text && _metadataContext.IsProcessingMetadata)
			{
				return;
			}

			base.Consume(message);
		}
	}
}
