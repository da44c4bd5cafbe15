using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// Details about language direction.
    /// </summary>
    public class LanguageDirection
    {
        /// <summary>
        /// Gets or sets id, Contains two parts: the SourceLanguage and TargetLanguage separated with underscore (e.g. en-EN_de-DE).
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets source language (e.g. en-EN).
        /// </summary>
        [JsonProperty(PropertyName = "sourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }

        /// <summary>
        /// Gets or sets target language (e.g. de-DE).
        /// </summary>
        [JsonProperty(PropertyName = "targetLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TargetLanguage { get; set; }
    }
}
