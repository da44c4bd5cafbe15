/*
 * Holds a match-value range; missing bounds read as 0, and nothing here checks that the minimum is
 * not above the maximum.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FuzzyMatchCategory
    {
        [JsonProperty("minimumMatchValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MinimumMatchValue { get; set; }

        [JsonProperty("maximumMatchValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MaximumMatchValue { get; set; }
    }
}
