using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Subsegment translation configuration properties.</summary>
    public class SubsegmentTranslationSettings
    {
        /// <summary>Minimum number of tokens for a baseline match against a TM.</summary>
        [JsonProperty("minBaselineMatchTokens", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MinBaselineMatchTokens { get; set; }

        /// <summary>Minimum number of significant tokens for a baseline match against a TM.</summary>
        [JsonProperty("minBaselineMatchSignificantTokens", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MinBaselineMatchSignificantTokens { get; set; }

        /// <summary>Minimum number of tokens for a full match against a TM.</summary>
        [JsonProperty("minFullMatchTokens", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MinFullMatchTokens { get; set; }

        /// <summary>Minimum number of significant tokens for a full match against a TM.</summary>
        [JsonProperty("minFullMatchSignificantTokens", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MinFullMatchSignificantTokens { get; set; }

        /// <summary>Determines which types of subsegment TM matches should be included in the final match. TM matches of the specified types will considered.</summary>
        [JsonProperty("subsegmentMatchTypes", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> SubsegmentMatchTypes { get; set; }

        /// <summary>Controls the conditions for subsegment matching.</summary>
        [JsonProperty("condition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SubsegmentTranslationSettingsCondition? Condition { get; set; }

        /// <summary>When true, the Tokenization-aware scores are merged with the legacy ones, such that a higher rating from either tokenization approach is returned.</summary>
        [JsonProperty("advancedTokenizationLegacyScoring", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? AdvancedTokenizationLegacyScoring { get; set; }

        /// <summary>Indicates whether to include the tokens in the response.</summary>
        [JsonProperty("includeTokens", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IncludeTokens { get; set; }

        /// <summary>Indicates whether to include the alignment data for the input segment and the match segment. Segment terminology is included in the match segment, if requested.</summary>
        [JsonProperty("includeAlignmentData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IncludeAlignmentData { get; set; }
    }
}
