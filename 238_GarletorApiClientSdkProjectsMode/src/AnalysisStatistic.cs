/*
 * One set of counters (words, segments, characters, placeables and tags), reused as the bucket
 * type across the analysis and confirmation statistics models.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class AnalysisStatistic
    {
        /// <summary>
        /// The counters are plain int, so an absent or null JSON value leaves 0 and can't be told
        /// apart from a real zero. Ignore never drops them on write, since an int is never null.
        /// </summary>
        [JsonProperty("words", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Words { get; set; }
        [JsonProperty("segments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Segments { get; set; }
        [JsonProperty("characters", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Characters { get; set; }
        [JsonProperty("placeables", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Placeables { get; set; }
        [JsonProperty("tags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Tags { get; set; }
    }
}
