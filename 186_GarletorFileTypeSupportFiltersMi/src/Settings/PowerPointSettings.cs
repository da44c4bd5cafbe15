using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings
{
    /// <summary>
    /// Holds one instance of each settings group for its whole lifetime; loading and saving change
    /// those instances in place.
    /// </summary>
    public class PowerPointSettings
    {
        private readonly CommonSettings _commonSettings;
        private readonly FontMappingSettings _fontMappingSettings;

        public virtual CommonSettings CommonSettings => _commonSettings;

        public virtual FontMappingSettings FontMappingSettings => _fontMappingSettings;

        /// <summary>
        /// Both groups exist from construction, so the properties never return null unless a
        /// subclass overrides them.
        /// </summary>
        public PowerPointSettings()
        {
            _commonSettings = new CommonSettings();
            _fontMappingSettings = new FontMappingSettings();
        }

        /// <summary>
        /// Loads the file type settings from the bundle.
        /// </summary>
        /// <param name="settingsBundle">Settings bundle holding this settings class.</param>
        /// <param name="configurationId">Id to be used to batch changes to the settings.</param>
        public void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string configurationId)
        {
            // Both groups read the same bundle with the same configuration id, so they load as one
            // batch.
            _commonSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            _fontMappingSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        /// <summary>
        /// Saves the file type settings to the bundle.
        /// </summary>
        /// <param name="settingsBundle">Settings bundle holding this settings class.</param>
        /// <param name="configurationId">Id to be used to batch changes to the settings.</param>
        public void SaveToSettingsBundle(ISettingsBundle settingsBundle, string configurationId)
        {
            // Saves in the same order as loading, into the same configuration id.
            _commonSettings.SaveToSettingsBundle(settingsBundle, configurationId);
            _fontMappingSettings.SaveToSettingsBundle(settingsBundle, configurationId);
        }
    }
}
