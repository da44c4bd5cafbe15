using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A paragraph style of the styles part: its Self, name and the style it is based on.
    /// </summary>
    public class CParaStyle : AFormatingStyle
    {
        public CParaStyle(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        /// <summary>The Self of the style this one is based on, or null.</summary>
        public string BasedOn { get; set; }

        /// <summary>The style this one is based on, once the styles are built.</summary>
        public CParaStyle BasedOnStyle { get; set; }

        public override void SetAttribute(System.Xml.XPath.XPathNavigator curNav)
        {
            base.SetAttribute(curNav);
            BasedOn = curNav.SelectSingleNode("Properties/BasedOn")?.Value;
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitParagraphStyle(this);
        }
    }
}
