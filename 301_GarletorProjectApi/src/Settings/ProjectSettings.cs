/*
 * Settings group exposing the project origin as a string setting whose default value is null.
 */
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    public class ProjectSettings : SettingsGroup
    {
        public const string ProjectOriginSetting = "ProjectOrigin";
        public Setting<string> ProjectOrigin
        {
            get { return GetSetting<string>(ProjectOriginSetting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            // Only ProjectOrigin gets a custom default; every other setting id falls back to the
            // base group's default.
            if (settingId == ProjectOriginSetting)
            {
                return null;
            }

            return base.GetDefaultValue(settingId);
        }
    }
}
