/*
 * Carries a lower and an upper match value bound as two ints. Both keys are Required.Always, so a
 * missing or null value makes deserialization throw.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class AnalysisBand
    {
        /// <summary>
        /// minimumMatchValue
        /// </summary>
        [JsonProperty("minimumMatchValue", Required = Required.Always)]
        public int MinimumMatchValue { get; set; }
        /// <summary>
        /// maximumMatchValue
        /// </summary>
        [JsonProperty("maximumMatchValue", Required = Required.Always)]
        public int MaximumMatchValue { get; set; }
    }
}
