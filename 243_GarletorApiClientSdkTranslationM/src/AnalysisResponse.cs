/*
 * Holds the reply that both analyse endpoints deserialize into. It carries per-unit results, a
 * summary of counts keyed by string, and the analysis type and unit. Every member is optional, and
 * members left null are dropped when the object is serialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class AnalysisResponse
    {
        [JsonProperty("results", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AnalysisResult> Results { get; set; }

        [JsonProperty("summary", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IDictionary<string, long> Summary { get; set; }

        /// <summary>
        /// Type reuses the settings enum, while Unit has its own response enum. Both are read and
        /// written as enum names rather than numbers.
        /// </summary>
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AnalysisSettingsType? Type { get; set; }

        [JsonProperty("unit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AnalysisResponseUnit? Unit { get; set; }
    }
}
