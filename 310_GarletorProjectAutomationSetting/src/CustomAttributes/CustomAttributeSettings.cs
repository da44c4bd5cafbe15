using Garletor.Core.Settings;

namespace Garletor.ProjectAutomation.Settings.CustomAttributes
{
    /// <summary>
    /// Project-based custom attribute settings
    /// </summary>
    public class CustomAttributeSettings : SettingsGroup
    {
        /// <summary>
        /// The name of the setting used to store the Custom Attributes values.
        /// </summary>
        public const string CustomAttributes_Setting = "CustomAttributes";

        /// <summary>
        /// The Name of the setting group used to store the project custom attributes.
        /// </summary>
        public const string Project_CustomAttributes_SettingGroup = "ProjectCustomAttributeSettings";

        /// <summary>
        /// The Name of the setting group used to store the file custom attributes.
        /// </summary>
        public const string File_CustomAttributes_SettingGroup = "FileCustomAttributeSettings";

        /// <summary>
        /// Constructor.
        /// </summary>
        public CustomAttributeSettings() 
        {
        }

        /// <summary>
        /// Gets the collection of custom attributes defined in the dialog.
        /// </summary>
        public CustomAttributeList Attributes
        {
            // Reads and writes go through the settings group under the key "CustomAttributes", so
            // renaming that constant orphans attributes that were already stored. The same class
            // serves both the project group name and the file group name.
            get { return GetSetting<CustomAttributeList>(CustomAttributes_Setting).Value; }
            // Assignment replaces the whole stored list. Changing the list in place through the
            // getter relies on GetSetting returning the same stored instance.
            set { GetSetting<CustomAttributeList>(CustomAttributes_Setting).Value = value; }
        }
    }
}
