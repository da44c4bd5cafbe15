/*
 * One engine item from the v3 engine listing. It carries the engine's identity, provider and own
 * languages, nullable feature flags, the languages it matched, and any glossaries attached to it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.TranslationEngine.Models
{
    public class TranslationEngineResponseV3
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
        [JsonProperty("provider", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Provider { get; set; }
        /// <summary>
        /// These are the engine's own languages, read from keys separate from the matching
        /// languages below.
        /// </summary>
        [JsonProperty("engineSourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EngineSourceLanguage { get; set; }
        [JsonProperty("engineTargetLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EngineTargetLanguage { get; set; }
        /// <summary>
        /// Uses Translationenginefeatures rather than the v1 Features type, so an absent flag reads
        /// as null instead of false.
        /// </summary>
        [JsonProperty("features", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Translationenginefeatures Features { get; set; }
        [JsonProperty("matchingSourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MatchingSourceLanguage { get; set; }
        /// <summary>
        /// Stays null rather than empty when the key is missing.
        /// </summary>
        [JsonProperty("matchingTargetLanguages", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> MatchingTargetLanguages { get; set; }
        /// <summary>
        /// The listing request sends showGlossaries. When the response leaves this key out, the
        /// collection stays null.
        /// </summary>
        [JsonProperty("glossaries", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TranslationEngineGlossary> Glossaries { get; set; }
    }
}
