using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels
{
    /// <summary>
    /// How the fuzzy indexes of a translation memory trade recall for speed: the score increase
    /// and the search vector lengths a search needs before it looks at a candidate.
    /// </summary>
    public class FuzzyIndexTuningSettings
    {
        [JsonProperty("minScoreIncrease", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MinScoreIncrease { get; set; }

        [JsonProperty("minSearchVectorLengthSourceWordIndex", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MinSearchVectorLengthSourceWordIndex { get; set; }

        [JsonProperty("minSearchVectorLengthSourceCharIndex", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MinSearchVectorLengthSourceCharIndex { get; set; }

        [JsonProperty("minSearchVectorLengthTargetWordIndex", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MinSearchVectorLengthTargetWordIndex { get; set; }

        [JsonProperty("minSearchVectorLengthTargetCharIndex", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MinSearchVectorLengthTargetCharIndex { get; set; }
    }
}
