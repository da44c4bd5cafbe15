/*
 * Statistics result identified by id, holding detail rows per translation origin and an overall
 * Count.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    /// <summary>
    /// All three members may be absent from the JSON and then stay null. If Total is present, its
    /// words key is required because Count demands it.
    /// </summary>
    public class AnalysisStatisticsTO
    {
        /// <summary>
        /// id
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
        /// <summary>
        /// details
        /// </summary>
        [JsonProperty("details", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AnalysisStatisticsData> Details { get; set; }
        /// <summary>
        /// total
        /// </summary>
        [JsonProperty("total", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Count Total { get; set; }
    }
}
