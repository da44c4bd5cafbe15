/*
 * Shared names: the folder, the file prefixes that also serve as the JSON root property, the raw
 * category values matched in the JSON, the settings group name and the id separator.
 */
namespace MideLix.TellMeProvider
{
    public static class TellMeConstants
    {
        public const string TellMeFolder = "TellMe";
        public const string CommandsFilePrefix = "Commands";
        public const string OptionsSettingsFilePrefix = "OptionsSettings";

        public const string OptionsCategoryName = "Options";
        public const string ProjectSettingsCategoryName = "Project Settings";

        public const string SettingsDialog = "SettingsDialog";

        /// <summary>
        /// These are read from resources when the class is initialized, so they cannot be const.
        /// </summary>
        public static readonly string ProjectSettingsCategory = StringResources.ProjectSettingsCategory;
        public static readonly string OptionsCategory = StringResources.OptionsCategory;
        public const char IdSeparator = ';';
        public const string NameSeparator = " → ";      // U+2192 RIGHTWARDS ARROW
    }
}
