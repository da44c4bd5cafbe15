using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    /// Source and target languages. Both are Required.Always, so a missing or null value throws
    /// when reading or writing.
    /// </summary>
    public class LanguagePair
    {
        /// <summary>
        /// Gets or set the source language.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("source", Required = Required.Always)]
        public string Source { get; set; }

        /// <summary>
        /// Gets or set the target language.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("target", Required = Required.Always)]
        public string Target { get; set; }    }
}
