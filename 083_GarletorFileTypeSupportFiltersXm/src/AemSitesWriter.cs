/*
 * A GenericXmlWriter that creates the same parser and whitespace settings types as AemSitesParser,
 * so reading and writing use matching settings.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites
{
    /// <summary>
    /// Xml Writer for aemSites based xml
    /// </summary>
    public class AemSitesWriter : GenericXmlWriter
    {
        public AemSitesWriter(IComponentContext componentContext) : base(componentContext)
        {

        }

        protected override XmlParserSettings InitializeParserSettings() => new AemSitesParserSettings();
        protected override XmlWhitespaceHandlingSettings InitializeWhitespaceSettings() => new AemSitesWhitespaceSettings();
    }
}
