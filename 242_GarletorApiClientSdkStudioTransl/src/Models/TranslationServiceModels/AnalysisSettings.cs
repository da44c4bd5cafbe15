/*
 * Carries the optional analysis options of a translation request as JSON, and leaves each property
 * out of the output when it is null.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// Whether the analysis is computed, how repetitions are recognized and on what level.
    /// </summary>
    public class AnalysisSettings
    {
        /// <summary>
        /// Nullable, so false can be sent on purpose while an unset value is not written at all.
        /// </summary>
        [JsonProperty("compute", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Compute { get; set; }

        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisSettingsType? Type { get; set; }

        /// <summary>
        /// Type and Unit are nullable enums, so null means the key is absent, not some default
        /// member.
        /// </summary>
        [JsonProperty("unit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisSettingsUnit? Unit { get; set; }
    }
}
