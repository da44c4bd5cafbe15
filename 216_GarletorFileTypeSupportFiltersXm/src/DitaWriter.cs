/*
 * Generic XML writer reused for DITA. It returns DitaParserSettings, the class DitaParser also
 * uses, so writer and parser share one DITA settings definition.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Writer;
using Garletor.FileTypeSupport.Filters.Xml.Dita.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita
{
    public class DitaWriter : GenericXmlWriter
    {
        public DitaWriter(IComponentContext componentContext)
            : base(componentContext)
        {
        }

        protected override XmlParserSettings InitializeParserSettings()
        {
            return new DitaParserSettings();
        }
    }
}
