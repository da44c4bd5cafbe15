/*
 * Reads and writes the colour scheme through one settings group of the global user settings, and
 * raises ColorSchemeChanged after a write that changes the stored value.
 */
using System;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    /// <summary>
    /// The application's colour scheme, kept in the user's settings.
    /// </summary>
    internal class LookAndFeel : IApplicationLookAndFeel
    {
        private const string SettingsGroupId = "ApplicationLookAndFeel";
        private const string ColorSchemeSettingId = "ColorScheme";

        public event EventHandler ColorSchemeChanged;

        public ApplicationColorScheme ColorScheme
        {
            get
            {
                // Office2013White is passed as the default, so a read with nothing saved reports
                // that scheme.
                return GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(SettingsGroupId)
                    .GetSetting<ApplicationColorScheme>(ColorSchemeSettingId, ApplicationColorScheme.Office2013White).Value;
            }
            set
            {
                // Comparing with the current value first means that setting the same scheme stores
                // nothing and raises no event.
                if (value == ColorScheme)
                {
                    return;
                }

                GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(SettingsGroupId)
                    .GetSetting<ApplicationColorScheme>(ColorSchemeSettingId).Value = value;
                ColorSchemeChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
