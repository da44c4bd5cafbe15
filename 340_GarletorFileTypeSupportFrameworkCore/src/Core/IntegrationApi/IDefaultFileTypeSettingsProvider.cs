using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.IntegrationApi
{
    /// <summary>
    /// Writes a file type's default settings to the group of a file type configuration.
    /// </summary>
    public interface IDefaultFileTypeSettingsProvider
    {
        void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId);
    }
}
