using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationEngineModels
{
    /// <summary>
    /// Per-resource options. Every flag is nullable and omitted from JSON when null, so "not set"
    /// stays distinct from false and the backend decides the default.
    /// </summary>
    public class SelectedSettings
    {
        /// <summary>
        /// An option to indicate whether the resource can be updated.
        ///</summary>
        [JsonProperty("canUpdate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanUpdate { get; set; }

        /// <summary>
        /// An option to indicate whether the resource can be used for translation.
        ///</summary>
        [JsonProperty("canTranslate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanTranslate { get; set; }

        /// <summary>
        /// An option to indicate whether the resource can be used for concordance.
        ///</summary>
        [JsonProperty("canConcordance", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanConcordance { get; set; }

        /// <summary>
        /// Add a penalty value to the matching system.
        ///</summary>
        [JsonProperty("penalty", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Penalty { get; set; }

        /// <summary>
        /// An option to indicate whether the resource can be used for generative translation.
        ///</summary>
        [JsonProperty("canGenerativeTranslation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanGenerativeTranslation { get; set; }

        /// <summary>
        /// An option to indicate whether the resource is used for smart review.
        ///</summary>
        [JsonProperty("canSmartReview", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanSmartReview { get; set; }

        /// <summary>
        /// An option to indicate whether the resource can be applied for batch. 
        /// If the value is true, it will be possible to send updates to it via a batch 
        /// call to translation engine.
        /// </summary>
        [JsonProperty("canApplyForBatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanApplyForBatch { get; set; }
    }
}
