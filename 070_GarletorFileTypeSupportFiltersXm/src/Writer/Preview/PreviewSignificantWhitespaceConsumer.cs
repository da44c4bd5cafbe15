/*
 * Writes a PreviewSignificantWhitespaceNode during preview output. The constructor only forwards
 * its four contexts to PreviewNodeWriterConsumer. The single override supplies the fallback, which
 * emits the node's whitespace Value unchanged as text through XmlNodeWriterService.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer.Preview
{
    public class PreviewSignificantWhitespaceConsumer :
        PreviewNodeWriterConsumer<PreviewSignificantWhitespaceNode>
    {
        public PreviewSignificantWhitespaceConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext, PreviewInlineTagWriter inlineTagWriter, TranslatedEmbeddedContentContext translatedEmbeddedContentContext) : base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
        {
        }

        protected override void WriteFallbackElement(PreviewSignificantWhitespaceNode xmlNode)
        {
            XmlNodeWriterService.WriteText(xmlNode.Value);
        }
    }
}
