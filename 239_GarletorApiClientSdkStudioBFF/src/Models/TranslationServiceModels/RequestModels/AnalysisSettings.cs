using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Analysis configuration properties</summary>
    public class AnalysisSettings
    {
        /// <summary>If true, the Analysis is computed.</summary>
        [JsonProperty("compute", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Compute { get; set; }

        /// <summary>Defines how two translations are recognized as repetitions.</summary>
        [JsonProperty("type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisSettingsType? Type { get; set; }

        /// <summary>Specifies whether similarity and equality are determined on a segment or word level.</summary>
        [JsonProperty("unit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisSettingsUnit? Unit { get; set; }
    }
}
