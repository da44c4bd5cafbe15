using System.Reflection;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings
{
    /// <summary>
    /// The default settings of the Author-it file type, embedded in this assembly.
    /// </summary>
    public class AuthorItDefaultSettings
    {
        /// <summary>
        /// The default settings bundle of the configuration, or null for another file type's.
        /// </summary>
        public ISettingsBundle GetDefaultSettingsBundle(string fileTypeConfigurationId)
        {
            return fileTypeConfigurationId == AuthorItConstants.FileTypeDefinitionId
                ? SettingsHelper.GetDefaultSettingsBundle(Assembly.GetExecutingAssembly(), AuthorItConstants.SettingResourceName)
                : null;
        }
    }
}
