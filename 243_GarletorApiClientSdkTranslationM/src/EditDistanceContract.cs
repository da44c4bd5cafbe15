/*
 * Carries an edit-distance comparison: distance and score as doubles, a per-item list, and object
 * counts for source and target. The value-type members can never be null, so they are always
 * serialized and read as zero when missing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class EditDistanceContract
    {
        [JsonProperty("distance", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double Distance { get; set; }

        /// <summary>
        /// Items is the only member that can be null; being a List, it can be added to directly
        /// after deserialization.
        /// </summary>
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<EditDistanceItem> Items { get; set; }

        [JsonProperty("score", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double Score { get; set; }

        [JsonProperty("sourceObjectCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int SourceObjectCount { get; set; }

        [JsonProperty("targetObjectCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int TargetObjectCount { get; set; }
    }
}
