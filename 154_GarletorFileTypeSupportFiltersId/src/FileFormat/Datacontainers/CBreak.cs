/*
 * Models a paragraph break of a story: it keeps break markup, replaces it with its element's own
 * markup once read, and is handed to the visitor as a break.
 */
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A paragraph break (Br) of a story.
    /// </summary>
    public class CBreak : AItem
    {
        public CBreak(StringDeduplicator deduplicator) : base(deduplicator)
        {
            // The default markup lets a break made without a node still write a break tag.
            TagContent = IdmlConstants.XML_BREAK_STANDALONE_TAG;
        }

        public override void SetAttribute(XPathNavigator curNav)
        {
            base.SetAttribute(curNav);
            // The element's outer markup replaces the default, so its attributes are written back.
            TagContent = XPathProcessor.GetOuterXml(curNav);
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitBreak(this);
        }
    }
}
