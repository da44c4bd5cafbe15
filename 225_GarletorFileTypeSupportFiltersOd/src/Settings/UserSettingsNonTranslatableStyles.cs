/*
 * Keeps the list of non-translatable style mapping rules, each a style name with a TagProperty,
 * and stores it in a settings group as one compact JSON array of objects. The two methods that add
 * and remove rules raise the change notice that editing the list in place would not. Loading and
 * resetting replace the whole list at once through the private setter.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.Odf.Settings
{
    /// <summary>
    /// The styles whose text the OpenDocument filter keeps out of translation, each as an inline or a
    /// structure tag; kept in the settings group as one JSON list of style mapping rules.
    /// </summary>
    public class UserSettingsNonTranslatableStyles : FileTypeSettingsBase
    {
        public const string SettingNonTranslatableStyleMappingRules = "NonTranslatableStyleMappingRules";

        private ObservableList<NonTranslatableStyleMappingRule> _nonTranslatableStyleMappingRules;

        public UserSettingsNonTranslatableStyles()
        {
            ResetToDefaults();
        }

        public ObservableList<NonTranslatableStyleMappingRule> NonTranslatableStyleMappingRules
        {
            get => _nonTranslatableStyleMappingRules;
            private set
            {
                _nonTranslatableStyleMappingRules = value;
                OnPropertyChanged(SettingNonTranslatableStyleMappingRules);
            }
        }

        public void AddStyleMappingRule(string styleName, TagProperty tagProperty)
        {
            // No check is made for an existing rule, so the same style can be added twice.
            NonTranslatableStyleMappingRules.Add(new NonTranslatableStyleMappingRule(styleName, tagProperty));
            OnPropertyChanged(SettingNonTranslatableStyleMappingRules);
        }

        public void RemoveStyleMappingRule(NonTranslatableStyleMappingRule rule)
        {
            // A null or absent rule changes nothing and raises no notice.
            if (rule != null && NonTranslatableStyleMappingRules.Remove(rule))
            {
                OnPropertyChanged(SettingNonTranslatableStyleMappingRules);
            }
        }

        public override void ResetToDefaults()
        {
            // An empty list rather than null, so rules can be added straight away.
            NonTranslatableStyleMappingRules = new ObservableList<NonTranslatableStyleMappingRule>();
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            var rules = new ObservableList<NonTranslatableStyleMappingRule>();
            // A missing setting reads as an empty string, which leaves the list empty.
            var json = GetSettingFromSettingsGroup(group, SettingNonTranslatableStyleMappingRules, string.Empty);
            if (!string.IsNullOrEmpty(json))
            {
                // Array elements that are not JSON objects are skipped. Text that is not a JSON
                // array makes JArray.Parse throw before the current list is replaced.
                foreach (var item in JArray.Parse(json).OfType<JObject>())
                {
                    rules.Add(NonTranslatableStyleMappingRule.FromJObject(item));
                }
            }
            // Assigned once, after parsing, so only a single change notice is raised.
            NonTranslatableStyleMappingRules = rules;
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Example: two rules become "[{...},{...}]" on one line, and an empty list gives "[]",
            // the default passed below.
            var json = new JArray(NonTranslatableStyleMappingRules.Select(rule => rule.ToJObject())).ToString(Newtonsoft.Json.Formatting.None);
            UpdateSettingInSettingsGroup(group, SettingNonTranslatableStyleMappingRules, json, "[]");
        }
    }
}
