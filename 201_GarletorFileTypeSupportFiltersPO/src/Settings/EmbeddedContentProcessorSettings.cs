/*
 * Supplies the PO filter's default embedded-content settings: regex embedding enabled, matching
 * limited to the field structure context, and five placeholder rules. ResetToDefaults, which the
 * constructor calls, assigns fresh lists from the two private builders, and the default properties
 * also build new lists on each read, so no caller ever shares a default list. Clone deep-copies
 * both the rules and the context list.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PO.Settings
{
    public class EmbeddedContentProcessorSettings : EmbeddedContentRegexSettings
    {
        protected override bool DefaultRegexEmbeddingEnabled
        {
            get { return true; }
        }

        protected override List<string> DefaultStructureInfos
        {
            get { return GetDefaultContexts(); }
        }

        protected override List<MatchRule> DefaultMatchRules
        {
            get { return GetDefaultRules(); }
        }

        public EmbeddedContentProcessorSettings()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// Sealed, so the call from the constructor always runs this version; FilterByStructureInfo
        /// takes the base class default.
        /// </summary>
        public sealed override void ResetToDefaults()
        {
            Enabled = DefaultRegexEmbeddingEnabled;
            FilterByStructureInfo = DefaultFilterByStructureInfo;
            StructureInfos = GetDefaultContexts();
            MatchRules = GetDefaultRules();
        }

        private static List<MatchRule> GetDefaultRules()
        {

            // Matches start, end and empty markup tags, optionally preceded by two literal
            // backslashes, e.g. <br/>, </b> or \\<i>.
            var notCapableOfHidingTags = new MatchRule
            {
                CanHide = false,
                TagType = MatchRule.TagTypeOption.Placeholder,
                StartTagRegexValue = @"(\\{2})?</?[a-z][a-z0-9]*[^<>]*>",
                SegmentationHint = SegmentationHint.IncludeWithText
            };

            var formatItemPlaceholders = new MatchRule
            {
                CanHide = false,
                TagType = MatchRule.TagTypeOption.Placeholder,
                StartTagRegexValue = @"%\d+",
                SegmentationHint = SegmentationHint.IncludeWithText
            };

            // Matches a word in square brackets after a dollar sign, e.g. $[NAME]; the later \$\w+
            // rule cannot match this form because [ is not a word character.
            var abapPlaceholder = new MatchRule()
            {
                CanHide = false,
                TagType = MatchRule.TagTypeOption.Placeholder,
                StartTagRegexValue = @"\$\[\w+\]",
                SegmentationHint = SegmentationHint.IncludeWithText
            };

            // Overlaps formatItemPlaceholders, since %\w+ also matches %1, and additionally covers
            // forms such as %s or %d.
            var formatCharacters = new MatchRule
            {
                CanHide = false,
                TagType = MatchRule.TagTypeOption.Placeholder,
                StartTagRegexValue = @"%\w+",
                SegmentationHint = SegmentationHint.IncludeWithText
            };

            var abapPlaceholderInStrings = new MatchRule
            {
                CanHide = false,
                TagType = MatchRule.TagTypeOption.Placeholder,
                StartTagRegexValue = @"\$\w+",
                SegmentationHint = SegmentationHint.IncludeWithText
            };

            return new List<MatchRule>
            {
                notCapableOfHidingTags,
                formatItemPlaceholders,
                abapPlaceholder,
                formatCharacters,
                abapPlaceholderInStrings
            };
        }

        private static List<string> GetDefaultContexts()
        {
            // Rules apply only to content tagged with the "garletor:field" structure context.
            return new List<string> { "garletor:field" };
        }

        public override object Clone()
        {
            // Each MatchRule is cloned, so edits to the copy's rules do not reach this instance.
            return new EmbeddedContentProcessorSettings
            {
                Enabled = Enabled,
                FilterByStructureInfo = FilterByStructureInfo,
                MatchRules = new List<MatchRule>(MatchRules.Select(x => (MatchRule)x.Clone())),
                StructureInfos = new List<string>(StructureInfos)
            };
        }
    }
}
