using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets Score
    /// </summary>
    public class Score
    {
        /// <summary>
        /// Gets or Sets AppliedPenalties
        /// </summary>
        [JsonProperty("appliedPenalties", NullValueHandling = NullValueHandling.Ignore)]
        public List<AppliedPenaltyContract> AppliedPenalties { get; set; }

        /// <summary>
        /// Gets or Sets BaseScore
        /// </summary>
        [JsonProperty("baseScore", NullValueHandling = NullValueHandling.Ignore)]
        public int BaseScore { get; set; }

        /// <summary>
        /// Gets or Sets EditDistance
        /// </summary>
        [JsonProperty("editDistance", NullValueHandling = NullValueHandling.Ignore)]
        public EditDistanceContract EditDistance { get; set; }

        /// <summary>
        /// Gets or Sets IsExactMatch
        /// </summary>
        [JsonProperty("isExactMatch", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsExactMatch { get; set; }

        /// <summary>
        /// Gets or Sets IsStructureContextMatch
        /// </summary>
        [JsonProperty("isStructureContextMatch", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsStructureContextMatch { get; set; }

        /// <summary>
        /// Gets or Sets Match
        /// </summary>
        [JsonProperty("match", NullValueHandling = NullValueHandling.Ignore)]
        public int Match { get; set; }

        /// <summary>
        /// Gets or Sets MatchingConcordanceRanges
        /// </summary>
        [JsonProperty("matchingConcordanceRanges", NullValueHandling = NullValueHandling.Ignore)]
        public List<SegmentRangeContract> MatchingConcordanceRanges { get; set; }

        /// <summary>
        /// Gets or Sets MemoryTagsDeleted
        /// </summary>
        [JsonProperty("memoryTagsDeleted", NullValueHandling = NullValueHandling.Ignore)]
        public bool MemoryTagsDeleted { get; set; }

        /// <summary>
        /// Gets or Sets ResolvedPlaceables
        /// </summary>
        [JsonProperty("resolvedPlaceables", NullValueHandling = NullValueHandling.Ignore)]
        public int ResolvedPlaceables { get; set; }

        /// <summary>
        /// Gets or Sets TagMismatch
        /// </summary>
        [JsonProperty("tagMismatch", NullValueHandling = NullValueHandling.Ignore)]
        public bool TagMismatch { get; set; }

        /// <summary>
        /// Gets or Sets TargetSegmentDiffers
        /// </summary>
        [JsonProperty("targetSegmentDiffers", NullValueHandling = NullValueHandling.Ignore)]
        public bool TargetSegmentDiffers { get; set; }

        /// <summary>
        /// Gets or Sets TextContextMatch
        /// </summary>
        [JsonProperty("textContextMatch", NullValueHandling = NullValueHandling.Ignore)]
        public string TextContextMatch { get; set; }
    }
}
