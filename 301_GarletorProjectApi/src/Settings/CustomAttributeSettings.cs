/*
 * Settings group exposing one list of custom attributes, stored under the CustomAttributes setting
 * id, with separate group-name constants for project-level and file-level attribute groups.
 */
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    public class CustomAttributeSettings : SettingsGroup
    {
        public const string Project_CustomAttributes_SettingGroup = "ProjectCustomAttributeSettings";
        public const string File_CustomAttributes_SettingGroup = "FileCustomAttributeSettings";

        public const string CustomAttributes_Setting = "CustomAttributes";

        public CustomAttributeSettings() { }

        public CustomAttributeList Attributes
        {
            // Getter and setter both resolve the same setting id, so Attributes always reflects
            // the stored setting value.
            get { return GetSetting<CustomAttributeList>(CustomAttributes_Setting).Value; }
            set { GetSetting<CustomAttributeList>(CustomAttributes_Setting).Value = value; }
        }
    }
}
