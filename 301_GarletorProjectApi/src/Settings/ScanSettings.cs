/*
 * Groups the scan-related settings, which here is one boolean stored under the id "IgnoreLangAttr"
 * whose default of false comes from the GetDefaultValue override.
 */
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// Contains all the necessary scan related settings.
    /// </summary>
    public class ScanSettings : SettingsGroup
    {
        public ScanSettings()
        {
        }

        private const string SettingIgnoreLangAttr = "IgnoreLangAttr";

        #region Public Settings

        public Setting<bool> IgnoreLangAttr
        {
            get { return GetSetting<bool>(SettingIgnoreLangAttr); }
        }

        #endregion

        #region Default settings

        /// <summary>
        /// Default value for <see cref="IgnoreLangAttr"/>
        /// </summary>
        public const bool DefaultIgnoreLangAttr = false;

        /// <summary>
        /// Returns the boxed default false for the IgnoreLangAttr id and null for any other id, so
        /// only that one setting has a default here.
        /// </summary>
        protected override object GetDefaultValue(string settingId)
        {
            if (settingId == SettingIgnoreLangAttr)
            {
                return DefaultIgnoreLangAttr;
            }

            return null;
        }

        #endregion
    }
}
