/*
 * Result record with input and output counts, a request id and a result string. Members marked
 * Required.Always must be present and non-null, or Newtonsoft.Json throws a
 * JsonSerializationException on deserialization. Serializing also throws when RequestId or Result
 * is null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TranslationResult 
    {
        [JsonProperty("inputByteCount", Required = Required.Always)]
        public long InputByteCount { get; set; }

        [JsonProperty("inputCharCount", Required = Required.Always)]
        public long InputCharCount { get; set; }

        /// <summary>
        /// Optional companion to InputCharCount, kept nullable so that it can be absent, and
        /// omitted from the output when null.
        /// </summary>
        [JsonProperty("inputCharacterCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? InputCharacterCount { get; set; }

        [JsonProperty("inputWordCount", Required = Required.Always)]
        public long InputWordCount { get; set; }

        [JsonProperty("outputByteCount", Required = Required.Always)]
        public long OutputByteCount { get; set; }

        [JsonProperty("outputCharCount", Required = Required.Always)]
        public long OutputCharCount { get; set; }

        /// <summary>
        /// Optional companion to OutputCharCount, handled the same way.
        /// </summary>
        [JsonProperty("outputCharacterCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? OutputCharacterCount { get; set; }

        [JsonProperty("outputWordCount", Required = Required.Always)]
        public long OutputWordCount { get; set; }

        [JsonProperty("requestId", Required = Required.Always)]
        public string RequestId { get; set; }

        [JsonProperty("result", Required = Required.Always)]
        public string Result { get; set; }

        /// <summary>
        /// Optional, unlike Result, and left out of the JSON when null.
        /// </summary>
        [JsonProperty("translatedContent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TranslatedContent { get; set; }
    }
}
