using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// The price of one fuzzy match band in a language direction.
    /// </summary>
    public class FuzzyMatchPricing
    {
        [JsonProperty("price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Price { get; set; }

        [JsonProperty("category", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FuzzyMatchCategory Category { get; set; }
    }
}
