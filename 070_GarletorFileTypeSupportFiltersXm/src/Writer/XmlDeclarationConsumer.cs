using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	/// <summary>
	/// Writes the XML declaration, naming the target encoding and keeping the standalone value.
	/// </summary>
	public class XmlDeclarationConsumer : NodeWriterConsumer<XmlDeclarationNode>
	{
		public XmlDeclarationConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext,
			InlineTagWriter inlineTagWriter, TranslatedEmbeddedContentContext translatedEmbeddedContentContext)
			: base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
		}

		protected override void WriteFallbackElement(XmlDeclarationNode xmlNode)
		{
			XmlNodeWriterService.WriteXmlDeclaration(xmlNode.Standalone);
		}
	}
}
