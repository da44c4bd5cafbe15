using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.PricingModel
{
    /// <summary>
    /// Prices of one language direction of a pricing model.
    /// </summary>
    public class LanguageDirectionPricing
    {
        [JsonProperty("sourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }

        [JsonProperty("targetLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TargetLanguage { get; set; }

        [JsonProperty("price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal Price { get; set; }

        [JsonProperty("fuzzyMatchPricing", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<FuzzyMatchPricing> FuzzyMatchPricing { get; set; }
    }
}
