/*
 * Whitespace settings whose default is "AlwaysPreserve"; a new instance of this class supplies the
 * defaults.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings
{
    public class AemSitesWhitespaceSettings : XmlWhitespaceHandlingSettings
    {
        protected override string DefaultWhitespaceSetting => "AlwaysPreserve";

        protected override XmlWhitespaceHandlingSettings GetDefaultWhitespaceHandlingSettings()
        {
            return new AemSitesWhitespaceSettings();
        }
    }
}
