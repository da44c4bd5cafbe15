/*
 * Holds the embedded content switches and the rule mappings of one file type, and moves them to
 * and from a settings group. Both constructors reset to defaults, so RuleMappings is not null
 * after construction. Loading starts from the defaults, reads three flags and a count, then builds
 * one mapping for each index. Saving writes the flags, clears the item keys of the previously
 * stored count, and writes the new count and each mapping under its index. The parser side asks
 * MatchingEntitiesShouldBeSentToEmbeddedProcessor for each rule and
 * IsServerSideScriptHandledAsEmbeddedContent for each entity.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.EmbeddedContent
{
    /// <summary>
    /// Which content goes to an embedded content processor: the elements its rule mappings name,
    /// server-side script, and whether the regular expression processor runs over the text.
    /// </summary>
    public class EmbeddedContentSettings : FileTypeSettingsBase
    {
        private const string SettingProcessContentWithConfiguredRules = "ProcessContentWithConfiguredRules";
        private const string SettingUseRegexEmbeddedContentProcessor = "UseRegexEmbeddedContentProcessor";
        private const string SettingServerSideScriptAsEmbeddedContent = "ServerSideScriptAsEmbeddedContent";
        private const string SettingRuleMappingCount = "EmbeddedContentRuleMappingCount";
        /// <summary>
        /// Prefix of each mapping's keys, with the index appended, so the third mapping is stored
        /// under EmbeddedContentRuleMapping2.
        /// </summary>
        private const string SettingRuleMapping = "EmbeddedContentRuleMapping";

        public EmbeddedContentSettings() : this(null)
        {
        }

        public EmbeddedContentSettings(string fileTypeId)
        {
            FileTypeId = fileTypeId;
            ResetToDefaults();
        }

        public string FileTypeId { get; }

        public bool ProcessContentWithConfiguredRules { get; set; }

        public bool UseRegexEmbeddedContentProcessor { get; set; }

        public bool ServerSideScriptAsEmbeddedContent { get; set; }

        public List<EmbeddedContentRuleMapping> RuleMappings { get; private set; }

        public bool MatchingEntitiesShouldBeSentToEmbeddedProcessor(HtmlParserElement parserRule)
        {
            // False when the switch is off or the rule is null, so a null rule never reaches a
            // mapping. With the switch on and no mappings, Any gives false as well.
            return ProcessContentWithConfiguredRules && parserRule != null && RuleMappings.Any(mapping => mapping.IsMatchingWithParserRule(parserRule));
        }

        internal bool IsServerSideScriptHandledAsEmbeddedContent(HtmlParserImpl.Entity entity)
        {
            return ServerSideScriptAsEmbeddedContent && entity.EntityType == HtmlParserImpl.EntityType.ServerSideScript;
        }

        public override void ResetToDefaults()
        {
            ProcessContentWithConfiguredRules = false;
            UseRegexEmbeddedContentProcessor = false;
            ServerSideScriptAsEmbeddedContent = false;
            // A new list is assigned, so a list taken from this object earlier is left as it was.
            RuleMappings = new List<EmbeddedContentRuleMapping>();
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Resetting first drops the mappings already held; without it, every load would append
            // to them.
            ResetToDefaults();
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            ProcessContentWithConfiguredRules = GetSettingFromSettingsGroup(group, SettingProcessContentWithConfiguredRules, false);
            UseRegexEmbeddedContentProcessor = GetSettingFromSettingsGroup(group, SettingUseRegexEmbeddedContentProcessor, false);
            ServerSideScriptAsEmbeddedContent = GetSettingFromSettingsGroup(group, SettingServerSideScriptAsEmbeddedContent, false);
            // A missing count reads as 0, which leaves the list empty.
            var count = GetSettingFromSettingsGroup(group, SettingRuleMappingCount, 0);
            for (var i = 0; i < count; i++)
            {
                var mapping = new EmbeddedContentRuleMapping();
                mapping.PopulateFromSettingsGroup(group, SettingRuleMapping + i);
                RuleMappings.Add(mapping);
            }
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingProcessContentWithConfiguredRules, ProcessContentWithConfiguredRules, false);
            UpdateSettingInSettingsGroup(group, SettingUseRegexEmbeddedContentProcessor, UseRegexEmbeddedContentProcessor, false);
            UpdateSettingInSettingsGroup(group, SettingServerSideScriptAsEmbeddedContent, ServerSideScriptAsEmbeddedContent, false);
            // The count stored before is read so every old item can be cleared. For example, with
            // 5 stored and 3 now, items 3 and 4 would otherwise stay in the group.
            var oldCount = GetSettingFromSettingsGroup(group, SettingRuleMappingCount, 0);
            for (var i = 0; i < oldCount; i++)
            {
                new EmbeddedContentRuleMapping().ClearListItemSettings(group, SettingRuleMapping + i);
            }
            // Written before the items, with 0 as the default value.
            UpdateSettingInSettingsGroup(group, SettingRuleMappingCount, RuleMappings.Count, 0);
            for (var i = 0; i < RuleMappings.Count; i++)
            {
                RuleMappings[i].SaveToSettingsGroup(group, SettingRuleMapping + i);
            }
        }
    }
}
