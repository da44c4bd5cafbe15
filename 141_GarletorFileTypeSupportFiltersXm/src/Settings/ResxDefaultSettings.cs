/*
 * Loads the RESX default settings bundle from an XML resource embedded in this assembly.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.Xml.Resx.Settings
{
    public class ResxDefaultSettings
    {
        public ISettingsBundle GetDefaultSettingsBundle(string fileTypeConfigurationId)
        {
            // Any other id, null included, gets null instead of a bundle.
            if (fileTypeConfigurationId != ResxConstants.FileTypeDefinitionId)
            {
                return null;
            }

            return SettingsHelper.GetDefaultSettingsBundle(Assembly.GetExecutingAssembly(), "Garletor.FileTypeSupport.Filters.Xml.Resx.Settings.ResxDefaultSettings.xml");
        }
    }
}
