/*
 * Keeps the list of non-translatable style rules, each a style name with an inline or structure
 * kind, in one JSON string setting. The constructor and ResetToDefaults install four default
 * rules. PopulateFromSettingsBundle replaces the whole list from the stored JSON, and
 * SaveToSettingsBundle writes it back compactly. Replacing the list, adding a rule and removing
 * one each raise change notices for the rules setting and for InlineStyles or StructureStyles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings
{
    /// <summary>
    /// The styles whose text is not translated: inline styles become tags, structure styles leave
    /// their paragraphs out. Stored as one setting holding the rules as a JSON array.
    /// </summary>
    public class UserSettingsNonTranslatableStyles : FileTypeSettingsBase
    {
        /// <summary>
        /// The key of the single setting in the file type configuration's group, and also the name
        /// sent with property-change notices for the list.
        /// </summary>
        private const string SettingNonTranslatableStyleMappingRules = "NonTranslatableStyleMappingRules";

        private ObservableList<NonTranslatableStyleMappingRule> _nonTranslatableStyleMappingRules;

        public UserSettingsNonTranslatableStyles()
        {
            ResetToDefaults();
        }

        public ObservableList<NonTranslatableStyleMappingRule> NonTranslatableStyleMappingRules
        {
            get { return _nonTranslatableStyleMappingRules; }
            // Replacing the whole list notifies both InlineStyles and StructureStyles, since
            // either kind may have changed; single edits go through OnStyleMappingRulesChanged,
            // which notifies only the kind they touch.
            private set
            {
                _nonTranslatableStyleMappingRules = value;
                OnPropertyChanged(SettingNonTranslatableStyleMappingRules);
                OnPropertyChanged("InlineStyles");
                OnPropertyChanged("StructureStyles");
            }
        }

        public void AddStyleMappingRule(string styleName, TagProperty styleType)
        {
            // Duplicates are not checked: adding the same name and kind twice leaves two rules,
            // and FindStyle returns the first of them.
            NonTranslatableStyleMappingRules.Add(new NonTranslatableStyleMappingRule(styleName, styleType));
            OnStyleMappingRulesChanged(styleType);
        }

        public void RemoveStyleMappingRule(object rule)
        {
            // Anything that is not a mapping rule, including null, is ignored without a notice.
            if (!(rule is NonTranslatableStyleMappingRule styleRule))
            {
                return;
            }

            // The notices below are raised even when the rule was not in the list.
            NonTranslatableStyleMappingRules.Remove(styleRule);
            OnStyleMappingRulesChanged(styleRule.TagProperty);
        }

        /// <summary>
        /// Matches only rules of the requested kind; style names compare case-insensitively. Null
        /// when nothing matches.
        /// </summary>
        public virtual NonTranslatableStyleMappingRule FindStyle(string styleName, TagProperty styleType)
        {
            // The kind is filtered first, so a style listed only as Inline is not found when
            // Structure is asked for; FindStyle("TW4WINJUMP", Inline) matches the default
            // "tw4winJump" rule.
            return NonTranslatableStyleMappingRules
                .Where(style => style.TagProperty == styleType)
                .FirstOrDefault(style => string.Equals(style.StyleName, styleName, StringComparison.InvariantCultureIgnoreCase));
        }

        public override void ResetToDefaults()
        {
            NonTranslatableStyleMappingRules = new ObservableList<NonTranslatableStyleMappingRule>(GetDefaultNonTranslatableStyleMappingRules());
        }

        /// <summary>
        /// A stored empty list counts as present and stays empty; only a missing setting brings
        /// back the defaults.
        /// </summary>
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // The null default tells a setting that was never saved apart from one saved as "[]".
            var rulesJson = GetSettingFromSettingsGroup<string>(settingsGroup, SettingNonTranslatableStyleMappingRules, null);
            if (rulesJson == null)
            {
                ResetToDefaults();
                return;
            }

            // Only object entries of the array are read and other JSON values are skipped;
            // malformed JSON makes JArray.Parse throw before the current list is replaced.
            var rules = JArray.Parse(rulesJson).OfType<JObject>().Select(NonTranslatableStyleMappingRule.FromObject);
            NonTranslatableStyleMappingRules = new ObservableList<NonTranslatableStyleMappingRule>(rules.ToList());
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // One object per rule is written in list order without indentation, so a later load
            // restores the same order.
            var rulesJson = new JArray(NonTranslatableStyleMappingRules.Select(rule => rule.ToObject())).ToString(Newtonsoft.Json.Formatting.None);
            SaveInGroup(settingsGroup, SettingNonTranslatableStyleMappingRules, rulesJson);
        }

        private static List<NonTranslatableStyleMappingRule> GetDefaultNonTranslatableStyleMappingRules()
        {
            return new List<NonTranslatableStyleMappingRule>
            {
                new NonTranslatableStyleMappingRule("tw4winInternal", TagProperty.Inline),
                new NonTranslatableStyleMappingRule("tw4winExternal", TagProperty.Structure),
                new NonTranslatableStyleMappingRule("tw4winJump", TagProperty.Inline),
                new NonTranslatableStyleMappingRule("tw4winMark", TagProperty.Inline)
            };
        }

        /// <summary>
        /// Any kind other than Inline is reported as a StructureStyles change.
        /// </summary>
        private void OnStyleMappingRulesChanged(TagProperty styleType)
        {
            OnPropertyChanged(SettingNonTranslatableStyleMappingRules);
            OnPropertyChanged(styleType == TagProperty.Inline ? "InlineStyles" : "StructureStyles");
        }
    }
}
