/*
 * Holds the ordered inline rule list of one file type configuration. It loads the list from, and
 * saves it to, that configuration's settings group under one key, with an empty list as the
 * default.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    /// <summary>
    /// The inline patterns of the regular expression file type, in the order they are tried.
    /// </summary>
    public class InlineTagsSettings : FileTypeSettingsBase
    {
        public const string SettingInlineRules = "InlineRules";

        public InlineTagsSettings()
        {
            ResetToDefaults();
        }

        public ObservableList<InlineRule> InlineRules { get; set; }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // A fresh list is filled from the group, so rules read earlier are not kept.
            InlineRules = new ObservableList<InlineRule>();
            InlineRules.PopulateFromSettingsGroup(group, SettingInlineRules);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            InlineRules.SaveToSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId), SettingInlineRules);
        }

        public override void ResetToDefaults()
        {
            // The default has no inline patterns, so every paragraph is all text.
            InlineRules = new ObservableList<InlineRule>();
        }
    }
}
