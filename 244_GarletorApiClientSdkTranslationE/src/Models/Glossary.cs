/*
 * A glossary entry from the v3 glossary listing, carrying its id, its name and two sets of
 * language data.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.TranslationEngine.Models
{
    public class Glossary
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
        /// <summary>
        /// Read from its own key, separately from sourceLanguage below; nothing here derives one
        /// value from the other.
        /// </summary>
        [JsonProperty("matchingSourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MatchingSourceLanguage { get; set; }
        /// <summary>
        /// Neither collection has an initializer, so each stays null rather than empty when its key
        /// is missing or null; callers check for null before enumerating.
        /// </summary>
        [JsonProperty("matchingTargetLanguages", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> MatchingTargetLanguages { get; set; }
        [JsonProperty("sourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }
        [JsonProperty("targetLanguages", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> TargetLanguages { get; set; }
    }
}
