using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// Every member here is nullable and marked NullValueHandling.Ignore, so a new instance
    /// serializes to an empty object and the service falls back to its own defaults for each unset
    /// option. The four Min* thresholds are strings, not numbers, so they go out as JSON strings
    /// and nothing here parses them or checks their range. SubsegmentMatchTypes is a plain string
    /// list with no check against the allowed names. An empty list still goes out as [], which is
    /// not the same as leaving it null and omitted. AdvancedTokenizationLegacyScoring,
    /// IncludeTokens and IncludeAlignmentData reuse the JSON names of the same-named members of
    /// TranslationSetting, so both classes must change together.
    /// </summary>
    public class SubsegmentTranslationSettings
    {
        ///<summary>
        /// Minimum number of matched tokens in the baseline match for a subsegment pair to be chosen as a potential partial match.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "minBaselineMatchTokens")]
        public string MinBaselineMatchTokens { get; set; }

        ///<summary>
        /// Minimum percentage of matched significant tokens in the baseline match for a subsegment pair to be chosen as a potential partial match.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "minBaselineMatchSignificantTokens")]
        public string MinBaselineMatchSignificantTokens { get; set; }

        ///<summary>
        /// Minimum number of matched tokens in the match composed of the maximum concentration of subsegments for a subsegment pair to be chosen as a full match.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "minFullMatchTokens")]
        public string MinFullMatchTokens { get; set; }

        ///<summary>
        /// Minimum percentage of matched significant tokens in the match composed of the maximum concentration of subsegments for a subsegment pair to be chosen as a full match.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "minFullMatchSignificantTokens")]
        public string MinFullMatchSignificantTokens { get; set; }

        ///<summary>
        /// Leverage wanted subsegment match type level(s). The matches of subsegments are taken from the subsegment baseline match of the subsegment pairs. The matches of subsegments are taken from the subsegment baseline match of the subsegment pairs. The subsegment baseline matches are separated in multiple subsegment match types. Some of these match types are used to identify subsegment matches. The value in the list should be one of the following: deleted, inserted, insertedRemoved, splitDeleted, splitInserted, mergeDeleted, mergeInserted, moved, modified, movedModified, inWrongOrder, matchedBefore, matchedAfter, capitalizationChange, punctuationChange, inflectionChange, wordOrderChange, diacriticsChange, spaceChange, stemChange, synonymChange, variantChange, numberChange, tagDifference, tagChange, tagAndInflectionChange, repetitionChange, abbreviationChange, equivalent, noDifference
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "subsegmentMatchTypes")]
        public ICollection<string> SubsegmentMatchTypes { get; set; }

        ///<summary>
        /// Decides whether the matched subsegments need to belong to the same sublanguage. 'Same' condition or 'Any' condition. Value can be: Same, Any
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "condition")]
        public SubsegmentTranslationSettingsCondition? Condition { get; set; }

        ///<summary>
        /// Use the legacy scoring algorithm including all bonuses and penalties for the Advanced tokenization.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "advancedTokenizationLegacyScoring")]
        public bool? AdvancedTokenizationLegacyScoring { get; set; }

        ///<summary>
        /// Include term and word tokens in the analysis, and calculate the TM match scores including these token scores.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "includeTokens")]
        public bool? IncludeTokens { get; set; }

        ///<summary>
        /// Include InputSourceMap and TargetSourceMap data in the matching results.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "includeAlignmentData")]
        public bool? IncludeAlignmentData { get; set; }
    }
}
