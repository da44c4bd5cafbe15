using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// TranslationStatistics holds statistics about the translated content.
    /// </summary>
    public class TranslationStatistics
    {
        /// <summary>
        /// Scoring result of a segment.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "score")]
        public Score Score { get; set; }

        ///<summary>
        /// Gets or sets a value indicating the amount of space the output take, in bytes.<br/>
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "outputByteCount")]
        public int OutputByteCount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the character count in the source.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "charCount")]
        public int CharCount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the word count in the source.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "wordCount")]
        public int WordCount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the amount of space the input take, in bytes.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "byteCount")]
        public int ByteCount { get; set; }

        ///<summary>
        /// Gets or sets a value indicating the output word count.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "outputWordCount")]
        public int OutputWordCount { get; set; }
    }
}
