/*
 * Writes a PreviewWhitespaceNode during preview output. Unlike the significant-whitespace
 * consumer, it derives from NodeWriterConsumer rather than PreviewNodeWriterConsumer. Its fallback
 * emits the node's Value verbatim as text through XmlNodeWriterService.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer.Preview
{
    public class PreviewWhitespaceConsumer :
        NodeWriterConsumer<PreviewWhitespaceNode>
    {
        public PreviewWhitespaceConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext, PreviewInlineTagWriter previewInlineTagWriter, TranslatedEmbeddedContentContext translatedEmbeddedContentContext) : base(paragraphUnitsWriterContext, xmlWriterContext, previewInlineTagWriter, translatedEmbeddedContentContext)
        {
        }

        protected override void WriteFallbackElement(PreviewWhitespaceNode xmlNode)
        {
            XmlNodeWriterService.WriteText(xmlNode.Value);
        }
    }
}
