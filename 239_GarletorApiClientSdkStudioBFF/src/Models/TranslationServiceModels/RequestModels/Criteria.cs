using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Criterion for search results sorting.</summary>
    public class Criteria
    {
        /// <summary>Defines the field to sort by. Using "None" will avoid sorting the results.</summary>
        [JsonProperty("fieldName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FieldName { get; set; }

        /// <summary>Specifies whether the sorting should be ascending or descending.</summary>
        [JsonProperty("direction", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Direction { get; set; }
    }
}
