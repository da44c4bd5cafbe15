/*
 * Declares four display settings shared by translation memory results windows, each looked up by
 * its string id through GetSetting. GetDefaultValue supplies the defaults for those ids, and
 * subclasses inherit both.
 */
using Garletor.Core.Settings;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
    /// <summary>
    /// The display settings every translation memory results window shares: field values and how many of them,
    /// the tag display mode and whitespace characters.
    /// </summary>
    public abstract class AbstractTranslationMemorySearchResultsPreferences : SettingsGroup, ITranslationMemorySearchResultsPreferences
    {
        private const string ShowFieldValuesSetting = "ShowFieldValues";
        private const string NumberOfFieldValuesToDisplaySetting = "NumberOfFieldValuesToDisplay";
        private const string TagDisplayModeSetting = "TagDisplayMode";
        private const string ShowWhitespaceCharactersSetting = "ShowWhitespaceCharacters";

        /// <summary>
        /// Each property returns the Setting object rather than its value, so callers read and
        /// write through its Value, and the lookup runs again on every access.
        /// </summary>
        public Setting<bool> ShowFieldValues => GetSetting<bool>(ShowFieldValuesSetting);

        public Setting<int> NumberOfFieldValuesToDisplay => GetSetting<int>(NumberOfFieldValuesToDisplaySetting);

        public Setting<TagDisplayMode> TagDisplayMode => GetSetting<TagDisplayMode>(TagDisplayModeSetting);

        public Setting<bool> ShowWhitespaceCharacters => GetSetting<bool>(ShowWhitespaceCharactersSetting);

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case ShowFieldValuesSetting:
                    return true;
                case NumberOfFieldValuesToDisplaySetting:
                    return 3;
                case TagDisplayModeSetting:
                    // Fully qualified because inside this class the simple name TagDisplayMode
                    // binds to the property of that name, not to the enum.
                    return DesktopEditor.EditorApi.TagDisplayMode.TagContent;
                case ShowWhitespaceCharactersSetting:
                    return false;
            }
            // Ids not declared here keep the base class's default.
            return base.GetDefaultValue(settingId);
        }
    }
}
