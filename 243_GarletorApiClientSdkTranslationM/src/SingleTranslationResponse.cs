using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets SingleTranslationResponse
    /// </summary>
    public class SingleTranslationResponse
    {
        /// <summary>
        /// Gets or Sets CharCount
        /// </summary>
        [JsonProperty("charCount", NullValueHandling = NullValueHandling.Ignore)]
        public long? CharCount { get; set; }

        /// <summary>
        /// Gets or Sets From
        /// </summary>
        [JsonProperty("from", NullValueHandling = NullValueHandling.Ignore)]
        public string From { get; set; }

        /// <summary>
        /// Gets or Sets PartialTranslation
        /// </summary>
        [JsonProperty("partialTranslation", NullValueHandling = NullValueHandling.Ignore)]
        public bool? PartialTranslation { get; set; }

        /// <summary>
        /// Gets or Sets To
        /// </summary>
        [JsonProperty("to", NullValueHandling = NullValueHandling.Ignore)]
        public string To { get; set; }

        /// <summary>
        /// Gets or Sets Translation
        /// </summary>
        [JsonProperty("translation", NullValueHandling = NullValueHandling.Ignore)]
        public string Translation { get; set; }

        /// <summary>
        /// Gets or Sets WordCount
        /// </summary>
        [JsonProperty("wordCount", NullValueHandling = NullValueHandling.Ignore)]
        public long? WordCount { get; set; }
    }
}
