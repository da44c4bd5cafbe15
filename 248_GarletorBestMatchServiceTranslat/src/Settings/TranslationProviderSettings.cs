/*
 * Reads and writes the most recently used translation provider id as an integer in the user
 * settings group named by GroupName, and reports whether that group exists, with every access
 * going through the global user settings service.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;

namespace Garletor.BestMatchService.TranslationProvider.Settings
{
    public class TranslationProviderSettings : SettingsGroup
    {
        private const string GroupName = "TranslationProviderSettings";
        private const string RecentTranslationProviderSetting = "TranslationProviderRecentViewSetting";

        public int RecentTranslationProviderId
        {
            get
            {
                // The getter passes 1 along with the key, while the setter passes only the key.
                var returnSetting = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(GroupName)
                    .GetSetting<int>(RecentTranslationProviderSetting, 1);
                return returnSetting.Value;
            }
            set
            {
                var userSettings = GlobalServices.UserSettingsService.UserSettings;
                var settingsGroup = userSettings.GetSettingsGroup(GroupName);
                var setting = settingsGroup.GetSetting<int>(RecentTranslationProviderSetting);
                setting.Value = value;
            }
        }

        public bool TranslationProviderSettingsExists()
        {
            // Only the group is checked here, not whether the recent id key is present in it.
            return GlobalServices.UserSettingsService.UserSettings.ContainsSettingsGroup(GroupName);
        }
    }
}
