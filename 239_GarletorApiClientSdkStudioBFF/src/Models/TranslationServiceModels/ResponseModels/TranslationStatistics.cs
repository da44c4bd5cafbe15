using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>Translation Statistics</summary>
    public class TranslationStatistics
    {
        /// <summary>Translation score</summary>
        [JsonProperty("score", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Score Score { get; set; }

        /// <summary>Byte count of the translation output.</summary>
        [JsonProperty("outputByteCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int OutputByteCount { get; set; }

        /// <summary>Character count of the input content.</summary>
        [JsonProperty("charCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int CharCount { get; set; }

        /// <summary>Word count of the input content.</summary>
        [JsonProperty("wordCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int WordCount { get; set; }

        /// <summary>Byte count of the input content.</summary>
        [JsonProperty("byteCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int ByteCount { get; set; }

        /// <summary>Output word count of the translation.</summary>
        [JsonProperty("outputWordCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int OutputWordCount { get; set; }
    }
}
