/*
 * Scoring details returned for one search result: base score and match value, the penalties
 * applied, flags for exact, context and tag outcomes, and the ranges that matched a concordance
 * search. Every property uses DisallowNull, so a JSON null fails deserialization, while a missing
 * key leaves false, 0 or null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// The score of a result and how it was reached.
    /// </summary>
    public class Score
    {
        /// <summary>
        /// Each entry gives the filter name, its points and its type. That type is a string, not
        /// the PenaltyType enum, so unknown kinds still parse.
        /// </summary>
        [JsonProperty("appliedPenalties", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AppliedPenalty> AppliedPenalties { get; set; }

        /// <summary>
        /// BaseScore and Match are separate ints taken from the response, and nothing in this class
        /// derives one from the other or from the penalties.
        /// </summary>
        [JsonProperty("baseScore", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int BaseScore { get; set; }

        [JsonProperty("editDistance", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public EditDistance EditDistance { get; set; }

        [JsonProperty("isExactMatch", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsExactMatch { get; set; }

        [JsonProperty("isStructureContextMatch", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsStructureContextMatch { get; set; }

        [JsonProperty("match", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Match { get; set; }

        /// <summary>
        /// Null when the key is absent, so check before iterating.
        /// </summary>
        [JsonProperty("matchingConcordanceRanges", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<SegmentRange> MatchingConcordanceRanges { get; set; }

        [JsonProperty("memoryTagsDeleted", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool MemoryTagsDeleted { get; set; }

        [JsonProperty("resolvedPlaceables", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int ResolvedPlaceables { get; set; }

        [JsonProperty("tagMismatch", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool TagMismatch { get; set; }

        [JsonProperty("targetSegmentDiffers", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool TargetSegmentDiffers { get; set; }

        /// <summary>
        /// A string, not a bool like the other match flags, so it holds whatever text the response
        /// carries.
        /// </summary>
        [JsonProperty("textContextMatch", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string TextContextMatch { get; set; }
    }
}
