using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    /// Word and edit counts for a translation error rate metric. Each is nullable, so absent counts
    /// stay null rather than 0.
    /// </summary>
    public class AnalysisTranslationErrorRate
    {
        /// <summary>
        /// Gets or set number of adaptive words.
        /// </summary>
        /// <value>Returns the number of adaptive words.</value>
        [JsonProperty(PropertyName = "numAdaptiveWords", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? NumAdaptiveWords { get; set; }

        /// <summary>
        /// Gets or set number of basic words.
        /// </summary>
        /// <value>Returns the number of basic words.</value>
        [JsonProperty(PropertyName = "numBaselineWords", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? NumBaselineWords { get; set; }

        /// <summary>
        /// Gets or set number of edits.
        /// </summary>
        /// <value>Returns the number of edits.</value>
        [JsonProperty(PropertyName = "numEdits", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? NumEdits { get; set; }
    }
}
