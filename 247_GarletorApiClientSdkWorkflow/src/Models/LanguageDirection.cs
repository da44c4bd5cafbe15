/*
 * Pairs a source and a target language under an id, as one entry of a workflow's
 * languageDirections list. All three are plain strings, so no language-code format is checked
 * here.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class LanguageDirection
    {
        [JsonProperty("id", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Id { get; set; }
        [JsonProperty("targetLanguage", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string TargetLanguage { get; set; }
        [JsonProperty("sourceLanguage", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string SourceLanguage { get; set; }
    }
}
