using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Reads its settings from the settings bundle, in the group of the file type configuration.
    /// </summary>
    public interface ISettingsAware
    {
        void InitializeSettings(ISettingsBundle settingsBundle, string configurationId);
    }
}
