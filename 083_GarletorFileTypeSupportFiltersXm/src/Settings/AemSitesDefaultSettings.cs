using System.IO;
using System.Reflection;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings
{
    /// <summary>
    /// Default Settings for the AemSites filter.
    /// </summary>
    public class AemSitesDefaultSettings
    {
        /// <summary>
        /// Gets the default settings bundle for the specified file type configuration.
        /// </summary>
        /// <param name="fileTypeConfigurationId">File type configuration id.</param>
        /// <returns>The settings bundle or null if the filter is not supported</returns>
        public ISettingsBundle GetDefaultSettingsBundle(string fileTypeConfigurationId)
        {
            // Only the AemSites configuration id has an embedded defaults resource; any other id
            // returns null.
            if (fileTypeConfigurationId != AemSitesConstants.FileTypeDefinitionId)
            {
                return null;
            }

            // Loads the defaults from the XML resource embedded in this assembly.
            return SettingsHelper.GetDefaultSettingsBundle(Assembly.GetExecutingAssembly(), AemSitesConstants.SettingResourceName);
        }
    }
}
