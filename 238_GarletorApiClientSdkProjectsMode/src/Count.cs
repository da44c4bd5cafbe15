/*
 * Word, segment and other counts where only words is mandatory: a missing or null words key fails
 * deserialization.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class Count
    {
        [JsonProperty("words", Required = Required.Always)]
        public int Words { get; set; }
        /// <summary>
        /// Unlike AnalysisStatistic, the remaining counts are int?, so an absent value stays null
        /// and can be told apart from a real zero. Null counts are omitted on write.
        /// </summary>
        [JsonProperty("segments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Segments { get; set; }
        [JsonProperty("characters", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Characters { get; set; }
        [JsonProperty("placeables", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Placeables { get; set; }
        [JsonProperty("tags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Tags { get; set; }
    }
}
