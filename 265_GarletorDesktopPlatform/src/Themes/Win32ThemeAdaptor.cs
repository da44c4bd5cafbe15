using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Themes
{
	/// <summary>
	/// A theme adaptor for Windows Forms. Currently only enables or disables high contrast themes.
	/// </summary>
	internal class Win32ThemeAdaptor : IThemeAdaptor
    {
		private const string EditSettingGroup = "EditControlDisplaySettingsGroup";
		private const string UseHighContrastThemeSetting = "UseHighContrastThemes";

		private readonly IUserSettingsService _userSettingsService;

		/// <summary>
		/// Initializes an instance of the <see cref="Win32ThemeAdaptor"/> and turns off high contrast themes.
		/// </summary>
		/// <param name="userSettingsService">Deals with the storage and synchronization of the program's user settings.</param>
		public Win32ThemeAdaptor(IUserSettingsService userSettingsService)
        {
            _userSettingsService = userSettingsService;
            // Clears the stored setting at startup so a value from an earlier session doesn't stay
            // in effect; ThemeManager reapplies it when high contrast is active.
            SetUseHighContrastThemeSetting(false);
        }

		/// <summary>
		/// Handles the changes in themes.
		/// </summary>
		/// <param name="newThemeType">The new theme that is to be applied, given a non-null value.</param>
		public void ApplyTheme(ThemeType newThemeType)
        {
            // Any theme other than high contrast turns the setting off.
            SetUseHighContrastThemeSetting(newThemeType == ThemeType.HighContrast);
        }

        private void SetUseHighContrastThemeSetting(bool value)
        {
            ISettingsGroup editSettingsGroup = _userSettingsService.UserSettings.GetSettingsGroup(EditSettingGroup);
            editSettingsGroup.GetSetting<bool>(UseHighContrastThemeSetting).Value = value;
        }
    }
}
