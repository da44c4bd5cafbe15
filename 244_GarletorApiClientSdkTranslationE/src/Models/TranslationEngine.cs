/*
 * One translation engine as returned inside a TranslationEngineResponse by the v1 details
 * requests. It holds the engine's id, type, label, feature flags and language pair, plus matching
 * languages that are filled only when the response carries them.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationEngine.Models
{
    public class TranslationEngine
    {
        /// <summary>
        ///     The ID of the translation engine.
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        ///     The type of service requested.
        /// </summary>
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        ///     The label of the translation engine.
        /// </summary>
        [JsonProperty("label", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Label { get; set; }

        /// <summary>
        /// Features
        /// </summary>
        [JsonProperty("features", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Features Features { get; set; }

        /// <summary>
        /// LanguagePair
        /// </summary>
        [JsonProperty("languagePair", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LanguagePair LanguagePair { get; set; }

        
        /// <summary>
        /// Has no default, so it stays null whenever the response leaves this key out.
        /// </summary>
        [JsonProperty("matchingSourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MatchingSourceLanguage { get; set; }


        /// <summary>
        /// Holds a single language string, unlike the collection of matching target languages in
        /// TranslationEngineResponseV3.
        /// </summary>
        [JsonProperty("matchingTargetLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MatchingTargetLanguage { get; set; }
    }
}
