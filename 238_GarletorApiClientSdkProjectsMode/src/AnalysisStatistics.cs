/*
 * Breaks an analysis into named match buckets, each an AnalysisStatistic counter set, plus a list
 * of fuzzy buckets that each carry their own category. Any bucket the JSON omits stays null, so
 * readers must null-check a bucket before reading its counts.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class AnalysisStatistics
    {
        [JsonProperty("exactMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic ExactMatch { get; set; }
        [JsonProperty("inContextExactMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic InContextExactMatch { get; set; }
        [JsonProperty("perfectMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic PerfectMatch { get; set; }
        [JsonProperty("repetitions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic Repetitions { get; set; }
        /// <summary>
        /// Total is read as its own bucket from the JSON. Nothing here sums the other buckets into
        /// it or checks it against them.
        /// </summary>
        [JsonProperty("total", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic Total { get; set; }
        [JsonProperty("crossDocumentRepetitions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic CrossDocumentRepetitions { get; set; }
        [JsonProperty("machineTranslation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic MachineTranslation { get; set; }
        /// <summary>
        /// A collection rather than a single bucket because each AnalysisFuzzy carries its own
        /// category. It is null, not empty, when the key is absent.
        /// </summary>
        [JsonProperty("fuzzy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AnalysisFuzzy> Fuzzy { get; set; }
        [JsonProperty("new", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic New { get; set; }
        [JsonProperty("locked", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic Locked { get; set; }
    }
}
