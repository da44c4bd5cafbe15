/*
 * Identifies a language by id, name and code under lowercase JSON names; TermbaseDetailed lists
 * these.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
    public class BasicLanguage
    {
        [JsonProperty (PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty (PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty (PropertyName = "code")]
        public string Code { get; set; }
    }
}
