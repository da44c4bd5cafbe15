/*
 * Stores an emoji as markup: an element node is kept as its own outer XML, while any other node,
 * such as a text node, is wrapped in a new self-closing Emoji element with the node's text as its
 * value attribute.
 */
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using IVisitable = Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common.IVisitable;
using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class Emoji : AItem
    { 
        public Emoji(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }
        public override void Accept(IVisitor visitor)
        {
            visitor.VisitEmoji(this);
        }

        public override void SetAttribute(XPathNavigator curNav)
        {
            if (curNav.NodeType == XPathNodeType.Element)
                TagContent = curNav.OuterXml;
            else
                TagContent = "<Emoji value=\"" + curNav.OuterXml + "\"/>";
        }
    }
}
