/*
 * Splits counts by segment confirmation state, with one AnalysisStatistic per state plus a total.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class ConfirmationStatistics
    {
        /// <summary>
        /// Each state bucket is null when the JSON omits it, so a missing bucket means no data
        /// rather than zero counts. A bucket that is present but lacks some fields reads those
        /// fields as 0.
        /// </summary>
        [JsonProperty("unspecified", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic Unspecified { get; set; }
        [JsonProperty("draft", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic Draft { get; set; }
        [JsonProperty("translated", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic Translated { get; set; }
        [JsonProperty("notTranslated", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic NotTranslated { get; set; }
        [JsonProperty("rejectedTranslation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic RejectedTranslation { get; set; }
        [JsonProperty("approvedTranslation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic ApprovedTranslation { get; set; }
        [JsonProperty("rejectedSignOff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic RejectedSignOff { get; set; }
        [JsonProperty("approvedSignOff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic ApprovedSignOff { get; set; }
        /// <summary>
        /// Total is taken from the JSON as given. Nothing here computes it from the state buckets
        /// or checks it against their sum.
        /// </summary>
        [JsonProperty("total", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic Total { get; set; }
    }
}
