using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    /// Match score details. The bools and ints take false or 0 when their keys are absent, so those
    /// defaults cannot be told from reported values.
    /// </summary>
    public class Score
    {
        /// <summary>
        /// Gets or set Applied Penalties.
        /// </summary>
        /// <value>Returns a collection of Applied Penalties.</value>
        [JsonProperty(PropertyName = "appliedPenalties", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AppliedPenalty> AppliedPenalties { get; set; }

        /// <summary>
        /// Gets or set Base Score.
        /// </summary>
        /// <value>Returns Base Score value.</value>
        [JsonProperty(PropertyName = "baseScore", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int BaseScore { get; set; }

        /// <summary>
        /// Gets or set EditDistance.
        /// </summary>
        /// <value>Returns EditDistance value.</value>
        [JsonProperty(PropertyName = "editDistance", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public EditDistance EditDistance { get; set; }

        /// <summary>
        /// Gets or set if IsExactMatch.
        /// </summary>
        /// <value>Returns if IsExactMatch.</value>
        [JsonProperty(PropertyName = "isExactMatch", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsExactMatch { get; set; }

        /// <summary>
        /// Gets or set if IsStructureContextMatch.
        /// </summary>
        /// <value>Returns if IsStructureContextMatch.</value>
        [JsonProperty(PropertyName = "isStructureContextMatch", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsStructureContextMatch { get; set; }

        /// <summary>
        /// Gets or set Match.
        /// </summary>
        /// <value>Returns Match value.</value>
        [JsonProperty(PropertyName = "match", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Match { get; set; }

        /// <summary>
        /// Gets or set Matching Concordance Ranges.
        /// </summary>
        /// <value>Returns a collection of Matching Concordance Ranges.</value>
        [JsonProperty(PropertyName = "matchingConcordanceRanges", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<SegmentRange> MatchingConcordanceRanges { get; set; }

        /// <summary>
        /// Gets or set Memory Tags Deleted.
        /// </summary>
        /// <value>Returns if Memory Tags Deleted.</value>
        [JsonProperty(PropertyName = "memoryTagsDeleted", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool MemoryTagsDeleted { get; set; }

        /// <summary>
        /// Gets or set Resolved Placeables.
        /// </summary>
        /// <value>Returns Resolved Placeables value.</value>
        [JsonProperty(PropertyName = "resolvedPlaceables", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int ResolvedPlaceables { get; set; }

        /// <summary>
        /// Gets or set Tag Mismatch.
        /// </summary>
        /// <value>Returns if Tag Mismatch.</value>
        [JsonProperty(PropertyName = "tagMismatch", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool TagMismatch { get; set; }

        /// <summary>
        /// Gets or set TargetSegmentDiffers.
        /// </summary>
        /// <value>Returns if TargetSegmentDiffers.</value>
        [JsonProperty(PropertyName = "targetSegmentDiffers", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool TargetSegmentDiffers { get; set; }

        /// <summary>
        /// Gets or set Text Context Match.
        /// </summary>
        /// <value>Returns Text Context Match value.</value>
        [JsonProperty(PropertyName = "textContextMatch", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string TextContextMatch { get; set; }
    }
}
