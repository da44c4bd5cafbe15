/*
 * Carries one run of story text: SetAttribute captures the Content element's text, GetTextContent
 * hands it out, and GetXML writes it back wrapped in Content tags.
 */
using System.IO;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A text of a story's Content element.
    /// </summary>
    public class CRawContent : AItem
    {
        public CRawContent(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public string Text { get; set; }

        public override void SetAttribute(XPathNavigator curNav)
        {
            // Value is the node's whole text with all descendant text joined, so any markup inside
            // the element is flattened to plain text.
            Text = curNav.Value;
        }

        public override string GetTextContent()
        {
            return Text;
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitRawContent(this);
        }

        public override void GetXML(IVisitable resource, StreamWriter writer)
        {
            writer.Write(IdmlConstants.CONTENT_START_TAG);
            // Null Text still writes an empty Content element, and the text goes through
            // EscapeText before it is written.
            writer.Write(XPathProcessor.EscapeText(Text ?? string.Empty));
            writer.Write(IdmlConstants.CONTENT_END_TAG);
        }
    }
}
