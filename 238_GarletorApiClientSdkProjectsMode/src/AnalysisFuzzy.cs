/*
 * Pairs one fuzzy match category with the counts recorded for it. Either key may be absent, which
 * leaves that property null, and null properties are left out on write.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class AnalysisFuzzy
    {
        [JsonProperty("countData", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic CountData { get; set; }
        [JsonProperty("fuzzyMatchCategory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FuzzyMatchCategory FuzzyMatchCategory { get; set; }
    }
}
