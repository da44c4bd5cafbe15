using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A character style of the styles part, or the character formatting of the text defaults: its Self, name, the
    /// style it is based on and its font style.
    /// </summary>
    public class CCharStyle : AFormatingStyle
    {
        public CCharStyle(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public string BasedOn { get; set; }

        public CCharStyle BasedOnStyle { get; set; }

        public string FontStyle { get; set; }

        public override void SetAttribute(XPathNavigator curNav)
        {
            base.SetAttribute(curNav);
            BasedOn = curNav.SelectSingleNode("Properties/BasedOn")?.Value;
            var fontStyle = curNav.GetAttribute("FontStyle", string.Empty);
            FontStyle = string.IsNullOrEmpty(fontStyle) ? null : fontStyle;
        }
    }
}
