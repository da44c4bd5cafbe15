using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// The additional cost lines of a quote for one target language.
    /// </summary>
    public class LanguageAdditionalCostItemResponse
    {
        [JsonProperty("targetLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TargetLanguage { get; set; }

        [JsonProperty("additionalCosts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AdditionalCostItemResponse> AdditionalCosts { get; set; }
    }
}
