using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets MtStatistics
    /// </summary>
    public class MtStatistics
    {
        /// <summary>
        /// Gets or Sets OutputByteCount
        /// </summary>
        [JsonProperty("outputByteCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? OutputByteCount { get; set; }

        /// <summary>
        /// Gets or Sets CharCount
        /// </summary>
        [JsonProperty("charCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? CharCount { get; set; }

        /// <summary>
        /// Gets or Sets WordCount
        /// </summary>
        [JsonProperty("wordCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? WordCount { get; set; }

        /// <summary>
        /// Gets or Sets ByteCount
        /// </summary>
        [JsonProperty("byteCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? ByteCount { get; set; }

        /// <summary>
        /// Gets or Sets OutputWordCount
        /// </summary>
        [JsonProperty("outputWordCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? OutputWordCount { get; set; }
    }
}
