/*
 * A glossary reference attached to a v3 engine item, with only its id and name and none of the
 * language data that Glossary carries.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.TranslationEngine.Models
{
    public class TranslationEngineGlossary
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    }
}
