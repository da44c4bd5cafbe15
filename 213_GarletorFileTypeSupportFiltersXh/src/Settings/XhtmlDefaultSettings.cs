using System.Reflection;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xhtml;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings
{
    /// <summary>
    /// The default settings of the XHTML file type, embedded in this assembly.
    /// </summary>
    public class XhtmlDefaultSettings
    {
        /// <summary>
        /// The default settings bundle of the configuration, or null for another file type's.
        /// </summary>
        public ISettingsBundle GetDefaultSettingsBundle(string fileTypeConfigurationId)
        {
            return fileTypeConfigurationId == XhtmlConstants.FileTypeDefinitionId
                ? SettingsHelper.GetDefaultSettingsBundle(Assembly.GetExecutingAssembly(), XhtmlConstants.SettingResourceName)
                : null;
        }
    }
}
