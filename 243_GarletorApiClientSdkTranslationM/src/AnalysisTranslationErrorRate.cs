/*
 * Three nullable integer counts, serialized as numAdaptiveWords, numBaselineWords and numEdits.
 * The class computes no ratio itself, so the caller derives any rate, and each count may be
 * absent.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class AnalysisTranslationErrorRate
    {
        [JsonProperty("numAdaptiveWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? NumAdaptiveWords { get; set; }

        [JsonProperty("numBaselineWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? NumBaselineWords { get; set; }

        [JsonProperty("numEdits", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? NumEdits { get; set; }
    }
}
