using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// Converts settings between bundle formats by reading them from one bundle and saving them to the other.
    /// </summary>
    public static class SettingsFormatConverter
    {
        /// <summary>
        /// Reads settings of type <typeparamref name="T"/> from <paramref name="sourceSettingsBundle"/> (defaults for what it
        /// lacks) and saves them to <paramref name="targetSettingsBundle"/>.
        /// </summary>
        public static void ConvertSettings<T>(ISettingsBundle sourceSettingsBundle, ISettingsBundle targetSettingsBundle, string fileTypeConfigurationId)
            where T : FileTypeSettingsBase, new()
        {
            var settings = new T();
            settings.ResetToDefaults();
            settings.PopulateFromSettingsBundle(sourceSettingsBundle, fileTypeConfigurationId);
            settings.SaveToSettingsBundle(targetSettingsBundle, fileTypeConfigurationId);
        }
    }
}
