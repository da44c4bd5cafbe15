using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// A penalty applied to a result: the filter that gave it, its points and its type.
    /// </summary>
    public class AppliedPenalty
    {
        [JsonProperty("filterName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string FilterName { get; set; }

        [JsonProperty("malus", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Malus { get; set; }

        [JsonProperty("type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }
    }
}
