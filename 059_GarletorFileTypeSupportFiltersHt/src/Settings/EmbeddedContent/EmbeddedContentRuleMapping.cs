/*
 * Holds one mapping from an HTML parser rule, identified by its name and condition path, to an
 * embedded content processor id. The mapping is stored either in a settings group or as a JSON
 * object. Settings-group keys are built by prefixing each of three constant suffixes with a
 * per-item string, so Save, Populate and Clear must receive the same listItemSetting to touch the
 * same keys. ToJObject and FromJObject use the same constants as property names, so they
 * round-trip each other. IsMatchingWithParserRule decides whether a given parser element is the
 * rule this mapping targets.
 */
using Newtonsoft.Json.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.EmbeddedContent
{
    public class EmbeddedContentRuleMapping : ISerializableListItem
    {
        /// <summary>
        /// Each constant is both a settings-key suffix and a JSON property name.
        /// </summary>
        private const string SettingParserRuleName = "ParserRuleName";
        private const string SettingParserConditionPath = "ParserRuleConditionPath";
        private const string SettingEmbeddedContentProcessorId = "EmbeddedContentProcessorId";

        public string ParserRuleName { get; set; }
        public string ParserRuleConditionPath { get; set; }
        public string EmbeddedContentProcessorId { get; set; }

        public void SaveToSettingsGroup(ISettingsGroup settingsGroup, string listItemSetting)
        {
            // The prefix and suffix are joined with no separator: "Item0" gives the key
            // "Item0ParserRuleName". The empty string is passed as the default each time.
            UpdateSettingInSettingsGroup(settingsGroup, listItemSetting + SettingParserRuleName, ParserRuleName, string.Empty);
            UpdateSettingInSettingsGroup(settingsGroup, listItemSetting + SettingParserConditionPath, ParserRuleConditionPath, string.Empty);
            UpdateSettingInSettingsGroup(settingsGroup, listItemSetting + SettingEmbeddedContentProcessorId, EmbeddedContentProcessorId, string.Empty);
        }

        public void PopulateFromSettingsGroup(ISettingsGroup settingsGroup, string listItemSetting)
        {
            // A missing key yields an empty string rather than null.
            ParserRuleName = GetSettingFromSettingsGroup(settingsGroup, listItemSetting + SettingParserRuleName, string.Empty);
            ParserRuleConditionPath = GetSettingFromSettingsGroup(settingsGroup, listItemSetting + SettingParserConditionPath, string.Empty);
            EmbeddedContentProcessorId = GetSettingFromSettingsGroup(settingsGroup, listItemSetting + SettingEmbeddedContentProcessorId, string.Empty);
        }

        public void ClearListItemSettings(ISettingsGroup settingsGroup, string listItemSetting)
        {
            // These are exactly the three keys that SaveToSettingsGroup writes for the same
            // prefix.
            settingsGroup.RemoveSetting(listItemSetting + SettingParserRuleName);
            settingsGroup.RemoveSetting(listItemSetting + SettingParserConditionPath);
            settingsGroup.RemoveSetting(listItemSetting + SettingEmbeddedContentProcessorId);
        }

        public JObject ToJObject()
        {
            return new JObject
            {
                { SettingParserRuleName, ParserRuleName },
                { SettingParserConditionPath, ParserRuleConditionPath },
                { SettingEmbeddedContentProcessorId, EmbeddedContentProcessorId }
            };
        }

        public static EmbeddedContentRuleMapping FromJObject(JObject jObj)
        {
            var ruleMapping = new EmbeddedContentRuleMapping();
            // A null input returns a mapping whose three properties are all null, unlike
            // PopulateFromSettingsGroup, which falls back to empty strings.
            if (null == jObj) { return ruleMapping; }

            // An absent property leaves the field null. A present token is converted with
            // Value<string>().
            if (jObj.TryGetValue(SettingParserRuleName, out JToken parserRuleNameToken))
                ruleMapping.ParserRuleName = parserRuleNameToken.Value<string>();

            if (jObj.TryGetValue(SettingParserConditionPath, out JToken parserConditionPathToken))
                ruleMapping.ParserRuleConditionPath = parserConditionPathToken.Value<string>();

            if (jObj.TryGetValue(SettingEmbeddedContentProcessorId, out JToken embeddedContentProcessorIdToken))
                ruleMapping.EmbeddedContentProcessorId = embeddedContentProcessorIdToken.Value<string>();

            return ruleMapping;
        }

        protected static T GetSettingFromSettingsGroup<T>(ISettingsGroup settingsGroup, string settingName, T defaultValue)
        {
            // The default is returned only when the key is absent. A present key returns its
            // stored value, even if that value is empty.
            if (settingsGroup.ContainsSetting(settingName))
            {
                return settingsGroup.GetSetting<T>(settingName).Value;
            }

            return defaultValue;
        }
        /// <summary>
        /// An empty value writes the default when no setting exists yet or the stored value differs
        /// from it.
        /// </summary>
        protected void UpdateSettingInSettingsGroup(ISettingsGroup settingsGroup, string settingName, string settingValue, string defaultValue)
        {
            // If the stored value already equals the default, nothing is written, so an unchanged
            // empty setting is left alone.
            if (string.Equals(settingValue, defaultValue))
            {
                if (!settingsGroup.ContainsSetting(settingName) || !string.Equals(settingsGroup.GetSetting<string>(settingName).Value, defaultValue))
                {
                    // Reaching this branch means the setting is absent or differs, so it is set here
                    // holding the default.
                    settingsGroup.GetSetting<string>(settingName).Value = defaultValue;
                }

                return;
            }

            // Any non-default value is written unconditionally, without comparing it to the
            // current value.
            settingsGroup.GetSetting<string>(settingName).Value = settingValue;
        }

        public bool IsMatchingWithParserRule(HtmlParserElement parserRule)
        {
            // The comparison is case-insensitive and culture-invariant, so "Script" matches
            // "SCRIPT". Both the name and the condition path must match for the result to be true.
            var matchesName = string.Equals(ParserRuleName, parserRule.Name, System.StringComparison.InvariantCultureIgnoreCase);
            var matchesConditionPath = string.Equals(ParserRuleConditionPath, parserRule.ConditionExpression.ConditionPath, System.StringComparison.InvariantCultureIgnoreCase);
            return matchesName && matchesConditionPath;
        }
    }
}
