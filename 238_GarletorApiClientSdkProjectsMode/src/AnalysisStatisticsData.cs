/*
 * One detail row of a statistics result: the translation origin it counts, an optional match band
 * and the counted values.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class AnalysisStatisticsData
    {
        /// <summary>
        /// Required.Always, so a missing or null translationOrigin makes deserialization throw, and
        /// writing the row with it null throws too.
        /// </summary>
        [JsonProperty("translationOrigin", Required = Required.Always)]
        public AnalysisStatisticsDataToTranslationOrigin TranslationOrigin { get; set; }
        [JsonProperty("analysisBand", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisBand AnalysisBand { get; set; }
        [JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Count Value { get; set; }
    }
}
