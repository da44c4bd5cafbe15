using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.BcmStatistics
{
    /// <summary>
    /// A fuzzy match band, by its lowest and highest match value.
    /// </summary>
    public class FuzzyMatchInterval
    {
        [JsonProperty("minimumMatchValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MinimumMatchValue { get; set; }

        [JsonProperty("maximumMatchValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MaximumMatchValue { get; set; }
    }
}
