using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels
{
    /// <summary>
    /// LastRecomputeSize and LastReIndexSize are non-nullable ints, so NullValueHandling.Ignore
    /// never drops them. They are always written, and a missing key reads back as 0, so 0 cannot
    /// tell "never reindexed" apart from "not sent". Both date members are plain strings that are
    /// never parsed, so they keep whatever format the service sends.
    /// </summary>
    public class LanguageDirection
    {
        /// <summary>
        /// Unique identifier of the language direction.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "languageDirectionId")]
        public string LanguageDirectionId { get; set; }

        /// <summary>
        /// Source language of the language direction.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "source")]
        public string Source { get; set; }

        /// <summary>
        /// Target language of the language direction.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "target")]
        public string Target { get; set; }

        /// <summary>
        /// Last number of segments used during reindex. Not visible until reindex is triggered.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "lastRecomputeSize")]
        public int LastRecomputeSize { get; set; }

        /// <summary>
        /// Last date of reindex. Not visible until reindex is triggered.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "lastRecomputeDate")]
        public string LastRecomputeDate { get; set; }

        /// <summary>
        /// Last number of segments used during reindex. Default value is 0.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "lastReIndexSize")]
        public int LastReIndexSize { get; set; }

        /// <summary>
        /// Last date of reindex. Default value is a start of Unix Epoch: 1970-01-01T00:00:00.0000000Z (UTC).
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "lastReIndexDate")]
        public string LastReIndexDate { get; set; }
    }
}
