/*
 * Word counts for one file by match kind, with fuzzy matches given as a collection of bands that
 * each carry their own count. Every count is a nullable int, so a category absent from the JSON
 * stays null rather than becoming 0, and null members are left out when the object is written.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Word counts of one file by match category, the input a quote is priced from.
    /// </summary>
    public class AnalysisStatistics
    {
        [JsonProperty("fileName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileName { get; set; }

        [JsonProperty("new", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? New { get; set; }

        [JsonProperty("exactMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ExactMatch { get; set; }

        [JsonProperty("contextMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ContextMatch { get; set; }

        [JsonProperty("perfectMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? PerfectMatch { get; set; }

        [JsonProperty("repetition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Repetition { get; set; }

        [JsonProperty("machineTranslation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MachineTranslation { get; set; }

        /// <summary>
        /// Each entry pairs a count with a minimum-to-maximum percent band, so any number of bands
        /// can be reported.
        /// </summary>
        [JsonProperty("fuzzyMatches", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FuzzyMatchCount> FuzzyMatches { get; set; }
    }
}
