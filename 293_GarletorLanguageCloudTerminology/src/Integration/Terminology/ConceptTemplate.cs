/*
 * Maps a concept template from JSON, where the Code property is filled from the "description" key
 * rather than a "code" key.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology
{

    public class ConceptTemplate
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Code { get; set; }
    }
}
