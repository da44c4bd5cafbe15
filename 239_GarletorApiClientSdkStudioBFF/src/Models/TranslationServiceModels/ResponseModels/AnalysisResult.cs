using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    /// Analysis result for one unit, matched to it by UnitId.
    /// </summary>
    public class AnalysisResult
    {
        /// <summary>
        /// Gets or set analysis TranslationErrorRate.
        /// </summary>
        /// <value>Returns the AnalysisTranslationErrorRate.</value>
        [JsonProperty(PropertyName = "metric", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisTranslationErrorRate Metric { get; set; }

        /// <summary>
        /// Gets or set analysis status.
        /// </summary>
        /// <value>Returns the analysis results for the status.</value>
        [JsonProperty(PropertyName = "status", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisResultStatus? Status { get; set; }

        /// <summary>
        /// Gets or set unit id.
        /// </summary>
        /// <value>Returns the unit id.</value>
        [JsonProperty(PropertyName = "unitId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string UnitId { get; set; }
    }
}
