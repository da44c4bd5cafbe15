using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer.Elements
{
	/// <summary>
	/// Ends the start tag of an element that has content.
	/// </summary>
	public class FinishElementConsumer : NodeWriterConsumer<FinishElementNode>
	{
		public FinishElementConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext,
			InlineTagWriter inlineTagWriter, TranslatedEmbeddedContentContext translatedEmbeddedContentContext)
			: base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
		}

		/// <summary>
		/// The element's own node wrote the translation already.
		/// </summary>
		protected override void ReplaceWithTranslatedContent(NodeParagraphUnit nodeParagraphUnit, FinishElementNode xmlNode)
		{
		}

		protected override void WriteFallbackElement(FinishElementNode xmlNode)
		{
			XmlNodeWriterService.FinishStartTag(">");
		}
	}
}
