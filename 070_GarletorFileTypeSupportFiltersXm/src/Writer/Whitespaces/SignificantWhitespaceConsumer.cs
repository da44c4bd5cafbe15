/*
 * Handles significant whitespace nodes through the base consumer's dispatch, overriding only the
 * fallback.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer.Whitespaces
{
	/// <summary>
	/// Writes significant whitespace no paragraph unit holds as it was, kept from normalization.
	/// </summary>
	public class SignificantWhitespaceConsumer : NodeWriterConsumer<SignificantWhitespaceNode>
	{
		public SignificantWhitespaceConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext,
			XmlWriterContext xmlWriterContext, InlineTagWriter inlineTagWriter,
			TranslatedEmbeddedContentContext translatedEmbeddedContentContext)
			: base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
		}

		protected override void WriteFallbackElement(SignificantWhitespaceNode xmlNode)
		{
			// The start and end calls bracket exactly this one write, so normalization applies
			// again to whatever the next consumer writes.
			XmlNodeWriterService.StartNotNormalizableRange();
			XmlNodeWriterService.WriteText(xmlNode.Value);
			XmlNodeWriterService.EndNotNormalizableRange();
		}
	}
}
