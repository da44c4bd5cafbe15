using Autofac;
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xhtml
{
    /// <summary>
    /// The XML writer with the parser rules <see cref="XhtmlParser"/> read the file with.
    /// </summary>
    public class XhtmlWriter : GenericXmlWriter
    {
        public XhtmlWriter(IComponentContext componentContext)
            : base(componentContext)
        {
        }

        protected override XmlParserSettings InitializeParserSettings() => new XhtmlParserSettings();
    }
}
