using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets SubsegmentTranslationSettings
    /// </summary>
    public class SubsegmentTranslationSettings
    {
        /// <summary>
        /// Gets or Sets MinBaselineMatchTokens
        /// </summary>
        [JsonProperty("minBaselineMatchTokens", NullValueHandling = NullValueHandling.Ignore)]
        public string MinBaselineMatchTokens { get; set; }

        /// <summary>
        /// Gets or Sets MinBaselineMatchSignificantTokens
        /// </summary>
        [JsonProperty("minBaselineMatchSignificantTokens", NullValueHandling = NullValueHandling.Ignore)]
        public string MinBaselineMatchSignificantTokens { get; set; }

        /// <summary>
        /// Gets or Sets MinFullMatchTokens
        /// </summary>
        [JsonProperty("minFullMatchTokens", NullValueHandling = NullValueHandling.Ignore)]
        public string MinFullMatchTokens { get; set; }

        /// <summary>
        /// Gets or Sets MinFullMatchSignificantTokens
        /// </summary>
        [JsonProperty("minFullMatchSignificantTokens", NullValueHandling = NullValueHandling.Ignore)]
        public string MinFullMatchSignificantTokens { get; set; }

        /// <summary>
        /// Gets or Sets SubsegmentMatchTypes
        /// </summary>
        [JsonProperty("subsegmentMatchTypes", NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> SubsegmentMatchTypes { get; set; }

        /// <summary>
        /// Gets or Sets Condition
        /// </summary>
        [JsonProperty("condition", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public SubsegmentTranslationSettingsCondition? Condition { get; set; }

        /// <summary>
        /// Gets or Sets AdvancedTokenizationLegacyScoring
        /// </summary>
        [JsonProperty("advancedTokenizationLegacyScoring", NullValueHandling = NullValueHandling.Ignore)]
        public bool? AdvancedTokenizationLegacyScoring { get; set; }

        /// <summary>
        /// Gets or Sets IncludeTokens
        /// </summary>
        [JsonProperty("includeTokens", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IncludeTokens { get; set; }

        /// <summary>
        /// Gets or Sets IncludeAlignmentData
        /// </summary>
        [JsonProperty("includeAlignmentData", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IncludeAlignmentData { get; set; }
    }
}
