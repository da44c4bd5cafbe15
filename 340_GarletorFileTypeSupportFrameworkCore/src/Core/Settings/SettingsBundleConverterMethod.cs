using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// Copies one kind of settings of a file type configuration from one settings bundle to another.
    /// </summary>
    public delegate void SettingsBundleConverterMethod(ISettingsBundle sourceSettingsBundle, ISettingsBundle targetSettingsBundle, string fileTypeConfigurationId);
}
