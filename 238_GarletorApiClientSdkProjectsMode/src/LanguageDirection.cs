/*
 * Pairs a source and a target language under an id.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class LanguageDirection
    {
        /// <summary>
        /// Unlike its sibling properties, this id has no NullValueHandling, so a null Id is written
        /// as an explicit null.
        /// </summary>
        [JsonProperty("id", Required = Required.Default)]
        public string Id { get; set; }

        [JsonProperty("sourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }

        [JsonProperty("targetLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TargetLanguage { get; set; }
    }
}
