/*
 * Loads the DITA default settings bundle from an XML resource embedded in this assembly.
 */
using System.Reflection;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.Settings
{
    public class DitaDefaultSettings
    {
        public ISettingsBundle GetDefaultSettingsBundle(string fileTypeConfigurationId)
        {
            // This is an exact, case-sensitive match. Any other identifier, including null,
            // returns null instead of a bundle.
            if (fileTypeConfigurationId != "XML: DITA 1.3 v 2.0.0.0")
                return null;

            return SettingsHelper.GetDefaultSettingsBundle(Assembly.GetExecutingAssembly(), "Garletor.FileTypeSupport.Filters.Xml.Dita.Settings.DitaDefaultSettings.xml");
        }
    }
}
