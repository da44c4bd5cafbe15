/*
 * Holds the score and counts for one translation. Both Translation and TranslationV2 use it as
 * their Statistics.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TranslationStatistics
    {
        [JsonProperty("score", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Score Score { get; set; }

        /// <summary>
        /// The counts are non-nullable int, so NullValueHandling.Ignore has no effect on writing
        /// and they are serialized even at zero. A missing or null key on read leaves 0, so, unlike
        /// the long? counts in TextTranslationResponse, an absent count reads as zero.
        /// </summary>
        [JsonProperty("outputByteCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int OutputByteCount { get; set; }

        [JsonProperty("charCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int CharCount { get; set; }

        [JsonProperty("wordCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int WordCount { get; set; }

        [JsonProperty("byteCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int ByteCount { get; set; }

        [JsonProperty("outputWordCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int OutputWordCount { get; set; }
    }
}
