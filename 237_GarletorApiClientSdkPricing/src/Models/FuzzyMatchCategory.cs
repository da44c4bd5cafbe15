using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// A fuzzy match band, from its minimum to its maximum match value in percent.
    /// </summary>
    public class FuzzyMatchCategory
    {
        [JsonProperty("minimumMatchValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MinimumMatchValue { get; set; }

        [JsonProperty("maximumMatchValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MaximumMatchValue { get; set; }
    }
}
