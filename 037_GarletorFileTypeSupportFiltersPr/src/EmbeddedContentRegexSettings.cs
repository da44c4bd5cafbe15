/*
 * Holds the embedded content processor's settings and maps them to stored values under four fixed
 * keys. The constructor, ResetToDefaults, Read and Save all take the defaults from the overridable
 * Default... members, so a file type that overrides them changes what a new instance starts with,
 * what a missing stored value falls back to and what Save is given as the default. Clone copies
 * the lists, and Equals compares the lists item by item in order.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// The settings of the embedded content processor: whether it runs, its rules, and the structure contexts (such as
    /// "garletor:field") whose content it processes when <see cref="FilterByStructureInfo"/> is set. A file type
    /// changes the defaults by overriding the Default... members.
    /// </summary>
    public class EmbeddedContentRegexSettings : AbstractSettingsClass
    {
        /// <summary>
        /// The keys Read and Save share; changing one leaves values saved under the old key unread.
        /// </summary>
        private const string SettingEnabled = "Enabled";
        private const string SettingFilterByStructureInfo = "FilterByStructureInfo";
        private const string SettingStructureInfos = "StructureInfos";
        private const string SettingMatchRules = "MatchRules";

        /// <summary>
        /// A new instance starts from the Default... values, a derived file type's overrides
        /// included.
        /// </summary>
        public EmbeddedContentRegexSettings()
        {
            ResetToDefaults();
        }

        public override string SettingName => "EmbeddedContentRegexSettings";

        public bool Enabled { get; set; }

        public bool FilterByStructureInfo { get; set; }

        public List<string> StructureInfos { get; set; }

        public List<MatchRule> MatchRules { get; set; }

        protected virtual bool DefaultRegexEmbeddingEnabled => false;

        protected virtual bool DefaultFilterByStructureInfo => true;

        /// <summary>
        /// Each read builds a new empty list, so instances never share their default lists.
        /// </summary>
        protected virtual List<string> DefaultStructureInfos => new List<string>();

        protected virtual List<MatchRule> DefaultMatchRules => new List<MatchRule>();

        public override void ResetToDefaults()
        {
            Enabled = DefaultRegexEmbeddingEnabled;
            FilterByStructureInfo = DefaultFilterByStructureInfo;
            StructureInfos = DefaultStructureInfos;
            MatchRules = DefaultMatchRules;
        }

        public override void Read(IValueGetter valueGetter)
        {
            // Each read passes the default that goes with its key.
            Enabled = valueGetter.GetValue(SettingEnabled, DefaultRegexEmbeddingEnabled);
            FilterByStructureInfo = valueGetter.GetValue(SettingFilterByStructureInfo, DefaultFilterByStructureInfo);
            StructureInfos = valueGetter.GetStringList(SettingStructureInfos, DefaultStructureInfos);
            MatchRules = valueGetter.GetCompositeList(SettingMatchRules, DefaultMatchRules);
        }

        public override void Save(IValueProcessor valueProcessor)
        {
            // Each setting goes with its default, under the same key Read uses.
            valueProcessor.Process(SettingEnabled, Enabled, DefaultRegexEmbeddingEnabled);
            valueProcessor.Process(SettingFilterByStructureInfo, FilterByStructureInfo, DefaultFilterByStructureInfo);
            valueProcessor.Process(SettingStructureInfos, StructureInfos, DefaultStructureInfos);
            valueProcessor.Process(SettingMatchRules, MatchRules, DefaultMatchRules);
        }

        public override object Clone()
        {
            // The copy gets its own lists and a clone of each rule, so editing the copy leaves
            // this instance unchanged.
            return new EmbeddedContentRegexSettings
            {
                Enabled = Enabled,
                FilterByStructureInfo = FilterByStructureInfo,
                StructureInfos = new List<string>(StructureInfos),
                MatchRules = MatchRules.Select(rule => (MatchRule)rule.Clone()).ToList()
            };
        }

        public override bool Equals(ISettingsClass other)
        {
            // SequenceEqual makes order count: the same rules in another order are not equal, and
            // rules are compared by their own Equals.
            return other is EmbeddedContentRegexSettings settings
                && settings.Enabled == Enabled
                && settings.FilterByStructureInfo == FilterByStructureInfo
                && settings.StructureInfos.SequenceEqual(StructureInfos)
                && settings.MatchRules.SequenceEqual(MatchRules);
        }

        /// <summary>
        /// Whether content of the structure contexts given is processed.
        /// </summary>
        public bool AppliesTo(IEnumerable<string> contextTypes)
        {
            // With filtering on and StructureInfos ["garletor:field"], contexts ["x",
            // "garletor:field"] give true and no contexts give false; with filtering off any
            // contexts give true.
            return !FilterByStructureInfo || contextTypes.Any(type => StructureInfos.Contains(type));
        }
    }
}
