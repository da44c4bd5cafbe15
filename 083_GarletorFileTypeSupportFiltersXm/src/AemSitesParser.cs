/*
 * An XmlParser that swaps in the AemSites parser, embedded content and whitespace settings; the
 * component context comes from the Autofac container that resolves it.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites
{
    /// <summary>
    /// Xml Parser for aemSites based xml
    /// </summary>
    public class AemSitesParser : XmlParser
    {
        public AemSitesParser(IComponentContext componentContext) : base(componentContext)
        {
        }

        protected override XmlParserSettings InstantiateParserSettings() => new AemSitesParserSettings();
        protected override EmbeddedContentProcessingSettings InitializeEmbeddedContentSettings() => new AemSitesEmbeddedContentSettings();
        /// <summary>
        /// The whitespace defaults to "AlwaysPreserve" through AemSitesWhitespaceSettings.
        /// </summary>
        protected override XmlWhitespaceHandlingSettings InstantiateWhitespaceSettings() => new AemSitesWhitespaceSettings();
    }
}
