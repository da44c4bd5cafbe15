/*
 * Supplies the bilingual Excel defaults for recognising embedded content by regex: regex embedding
 * off, one placeholder rule for tag-like text, and a structure filter of "garletor:cell". The
 * constructor calls ResetToDefaults on the inherited settings. Clone copies the current state into
 * a new instance and gives it its own lists.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Settings
{
    public class BilingualExcelEmbeddedContentRegexSettings : EmbeddedContentRegexSettings
    {

        protected override bool DefaultRegexEmbeddingEnabled => false;
        protected override List<MatchRule> DefaultMatchRules => GetDefaultRules();
        /// <summary>
        /// Rules apply only to content tagged with the "garletor:cell" structure info when
        /// filtering by structure is on.
        /// </summary>
        protected override List<string> DefaultStructureInfos => GetDefaultContexts();

        public BilingualExcelEmbeddedContentRegexSettings()
        {
            ResetToDefaults();
        }

        private static List<string> GetDefaultContexts()
        {
            return new List<string>
            {
                "garletor:cell"
            };
        }

        private static List<MatchRule> GetDefaultRules()
        {
            List<MatchRule> defaultRules = new List<MatchRule>();

            // The single default rule turns tag-like text into a non-hideable placeholder kept
            // with the text: an optional slash, a letter, word characters, then anything up to
            // ">". For example "<b>", "</span>" and "<br/>" match, but "<1>" does not.
            var matchTags = new MatchRule
            {
                CanHide = false,
                TagType = MatchRule.TagTypeOption.Placeholder,
                StartTagRegexValue = @"</?[\p{Ll}\p{Lu}]\w*[^<>]*>",
                SegmentationHint = SegmentationHint.IncludeWithText
            };

            defaultRules.Add(matchTags);

            return defaultRules;
        }

        /// <summary>
        /// The initializer runs after the constructor's ResetToDefaults, so the copied values
        /// replace the defaults. Each rule is cloned and the structure info list is rebuilt, so
        /// editing the copy leaves the original unchanged.
        /// </summary>
        public override object Clone()
        {
            return new BilingualExcelEmbeddedContentRegexSettings
            {
                Enabled = Enabled,
                FilterByStructureInfo = FilterByStructureInfo,
                MatchRules = MatchRules.Select(r => r.Clone() as MatchRule).ToList(),
                StructureInfos = new List<string>(StructureInfos)
            };
        }
    }
}
