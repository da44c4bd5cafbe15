using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// A field search results are sorted by, and the direction.
    /// </summary>
    public class Criteria
    {
        [JsonProperty("fieldName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FieldName { get; set; }

        [JsonProperty("direction", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Direction { get; set; }
    }
}
