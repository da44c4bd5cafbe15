using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationEngine.Models
{
    /// <summary>
    /// Language pair of an engine in the v1 detail response. Each side carries a plain value, a
    /// short code and a culture, and any of them may be null.
    /// </summary>
    public class LanguagePair
    {
        /// <summary>
        /// Source language code.
        /// </summary>
        [JsonProperty("source", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Source { get; set; }

        /// <summary>
        /// Source language code: en,fr.
        /// </summary>
        [JsonProperty("sourceLanguageCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguageCode { get; set; }

        /// <summary>
        /// Source language culture: en-US,fr-FR.
        /// </summary>
        [JsonProperty("sourceCulture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceCulture { get; set; }

        /// <summary>
        /// Target language code.
        /// </summary>
        [JsonProperty("target", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Target { get; set; }

        /// <summary>
        /// Target language code: en,fr.
        /// </summary>
        [JsonProperty("targetLanguageCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TargetLanguageCode { get; set; }

        /// <summary>
        /// Target language culture: en-US,fr-FR.
        /// </summary>
        [JsonProperty("targetCulture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TargetCulture { get; set; }
    }
}
