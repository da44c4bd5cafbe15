using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationEngineModels
{
    /// <summary>
    /// Both sides are required. Newtonsoft.Json throws on deserialization when "source" or "target"
    /// is missing, and on serialization when either is null.
    /// </summary>
    public class LanguagePair
    {
        /// <summary>
        /// The source language in the language pair.
        /// </summary>
        [JsonProperty("source", Required = Required.Always)]
        public string Source { get; set; }
        /// <summary>
        /// The target language in the language pair.
        /// </summary>
        [JsonProperty("target", Required = Required.Always)]
        public string Target { get; set; }
    }
}
