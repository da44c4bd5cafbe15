/*
 * One per-unit entry of an analysis reply: an error-rate metric, a status sent as an enum name
 * string, and the unit's identifier, each optional and omitted when null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class AnalysisResult
    {
        [JsonProperty("metric", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisTranslationErrorRate Metric { get; set; }

        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AnalysisResultStatus? Status { get; set; }

        [JsonProperty("unitId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UnitId { get; set; }
    }
}
