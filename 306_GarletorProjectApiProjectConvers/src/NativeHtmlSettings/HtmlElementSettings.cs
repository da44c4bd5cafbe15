/*
 * Keeps the HTML parser's element options as two notifying properties and a rule list, and copies
 * them to and from the settings group named by the file type configuration id. The constructor and
 * PopulateFromSettingsBundle both start with ResetToDefaults, so ElementRules is never null and
 * each load begins from an empty list.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.ProjectApi.ProjectConversion.NativeHtmlSettings
{
    /// <summary>
    /// How the HTML parser treats elements: whether line breaks are kept, the tag type of elements
    /// no rule names, and the element rules (one a name), kept as a list in the settings group.
    /// </summary>
    public class HtmlElementSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// These keys name the values in the settings group and in property change notices;
        /// renaming one leaves values saved under the old key unread.
        /// </summary>
        private const string SettingPreserveLinebreaks = "PreserveLinebreaks";
        private const string SettingDefaultTagType = "DefaultTagType";
        private const string SettingElementRules = "ElementRules";

        private const bool DefaultPreserveLinebreaks = false;
        private const TagType DefaultDefaultTagType = TagType.Inline;

        private bool _preserveLinebreaks;
        private TagType _defaultTagType;

        public HtmlElementSettings()
        {
            ResetToDefaults();
        }

        public bool PreserveLinebreaks
        {
            get { return _preserveLinebreaks; }
            // The field is set before notifying, so listeners read the new value; the notice is
            // raised even when the value is unchanged.
            set { _preserveLinebreaks = value; OnPropertyChanged(SettingPreserveLinebreaks); }
        }

        public TagType DefaultTagType
        {
            get { return _defaultTagType; }
            set { _defaultTagType = value; OnPropertyChanged(SettingDefaultTagType); }
        }

        public ObservableList<ElementRule> ElementRules { get; private set; }

        public override void ResetToDefaults()
        {
            PreserveLinebreaks = DefaultPreserveLinebreaks;
            DefaultTagType = DefaultDefaultTagType;
            // A new list replaces the old one, so a caller still holding the previous ElementRules
            // keeps the old rules.
            ElementRules = new ObservableList<ElementRule>();
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Resetting first hands PopulateFromSettingsGroup an empty list, so loading twice does
            // not add the group's rules twice.
            ResetToDefaults();
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            PreserveLinebreaks = GetSettingFromSettingsGroup(settingsGroup, SettingPreserveLinebreaks, DefaultPreserveLinebreaks);
            DefaultTagType = GetSettingFromSettingsGroup(settingsGroup, SettingDefaultTagType, DefaultDefaultTagType);
            ElementRules.PopulateFromSettingsGroup(settingsGroup, SettingElementRules);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, SettingPreserveLinebreaks, PreserveLinebreaks, DefaultPreserveLinebreaks);
            UpdateSettingInSettingsGroup(settingsGroup, SettingDefaultTagType, DefaultTagType, DefaultDefaultTagType);
            ElementRules.SaveToSettingsGroup(settingsGroup, SettingElementRules);
        }
    }
}
