/*
 * Generic XML parser configured for DITA. The component context goes straight to the base, and
 * only the parser settings type changes.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Dita.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita
{
    public class DitaParser : XmlParser
    {
        public DitaParser(IComponentContext componentContext)
            : base(componentContext)
        {
        }

        protected override XmlParserSettings InstantiateParserSettings()
        {
            return new DitaParserSettings();
        }
    }
}
