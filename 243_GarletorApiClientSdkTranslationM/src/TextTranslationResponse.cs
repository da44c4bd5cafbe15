/*
 * Maps a text translation reply from JSON through Newtonsoft.Json. It carries the translated
 * string, the source and target language codes, input and output byte, character and word counts,
 * a partial-translation flag and an analysis object. Every member is optional and nullable, so a
 * reply that lacks a key still deserializes, with that member left null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TextTranslationResponse 
    {
        [JsonProperty("analysis", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisResponse Analysis { get; set; }

        /// <summary>
        /// Counts are long? so a missing or null key stays null and can be told apart from a real
        /// zero, and null counts are left out when serializing.
        /// </summary>
        [JsonProperty("byteCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? ByteCount { get; set; }

        [JsonProperty("charCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? CharCount { get; set; }

        [JsonProperty("from", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string From { get; set; }

        [JsonProperty("outputByteCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? OutputByteCount { get; set; }

        [JsonProperty("outputCharCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? OutputCharCount { get; set; }

        [JsonProperty("outputWordCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? OutputWordCount { get; set; }

        /// <summary>
        /// Null here means the key was absent or null in the JSON, not false.
        /// </summary>
        [JsonProperty("partialTranslation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? PartialTranslation { get; set; }

        [JsonProperty("to", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string To { get; set; }

        [JsonProperty("translation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Translation { get; set; }

        [JsonProperty("wordCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? WordCount { get; set; }
    }
}
