/*
 * Holds the file type definition id and the default settings resource name used by the AemSites
 * classes.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.AemSites
{
    internal static class AemSitesConstants
    {
        public const string FileTypeDefinitionId = "AEM Sites XML 1.0.0";
        public const string SettingResourceName = "Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings.AemSitesDefaultSettings.xml";
    }
}
