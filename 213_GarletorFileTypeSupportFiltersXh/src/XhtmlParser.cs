/*
 * Parses XML by the base XML parser under XHTML rules; its one change is returning a new
 * XhtmlParserSettings where the base parser asks for its settings object.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xhtml
{
    /// <summary>
    /// The XML parser with the XHTML parser rules.
    /// </summary>
    public class XhtmlParser : XmlParser
    {
        public XhtmlParser(IComponentContext componentContext)
            : base(componentContext)
        {
        }

        protected override XmlParserSettings InstantiateParserSettings() => new XhtmlParserSettings();
    }
}
