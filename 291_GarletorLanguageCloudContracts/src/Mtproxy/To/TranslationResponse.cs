/*
 * Base of the single and array translation responses. It reports the language pair and the word,
 * character and byte counts for both the input and the output.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Mtproxy.To
{
    public class TranslationResponse
    {
        /// <summary>
        /// From and To are PascalCase here, while the requests use lowercase. Newtonsoft falls back
        /// to case-insensitive matching when reading, but writes these exact names.
        /// </summary>
        [JsonProperty(PropertyName = "From")]
        public string From { get; set; }

        [JsonProperty(PropertyName = "To")]
        public string To { get; set; }

        /// <summary>
        /// Every count is a long, so a count missing from the JSON reads as 0.
        /// </summary>
        [JsonProperty(PropertyName = "WordCount")]
        public long WordCount { get; set; }

        [JsonProperty(PropertyName = "CharCount")]
        public long CharCount { get; set; }

        [JsonProperty(PropertyName = "ByteCount")]
        public long ByteCount { get; set; }

        [JsonProperty(PropertyName = "OutputWordCount")]
        public long OutputWordCount { get; set; }

        [JsonProperty(PropertyName = "OutputCharCount")]
        public long OutputCharCount { get; set; }

        [JsonProperty(PropertyName = "OutputByteCount")]
        public long OutputByteCount { get; set; }
    }
}
