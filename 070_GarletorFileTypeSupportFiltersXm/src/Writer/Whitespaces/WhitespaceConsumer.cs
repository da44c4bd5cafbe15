/*
 * Writes whitespace nodes through NodeWriterConsumer, passing it the writer contexts and the
 * inline tag writer unchanged. Its only override, the fallback, writes the node's raw whitespace
 * value as plain text.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer.Whitespaces
{
	public class WhitespaceConsumer : NodeWriterConsumer<WhitespaceNode>
	{
		public WhitespaceConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext,
			XmlWriterContext xmlWriterContext, InlineTagWriter inlineTagWriter,
			TranslatedEmbeddedContentContext translatedEmbeddedContentContext)
			: base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
		}

		protected override void WriteFallbackElement(WhitespaceNode xmlNode)
		{
			XmlNodeWriterService.WriteText(xmlNode.Value);
		}
	}
}
