using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>Translation Model</summary>
    public class TranslationModel
    {
        /// <summary>Translation Provider Origin</summary>
        [JsonProperty("origin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OriginSystem Origin { get; set; }

        /// <summary>Additional translation insights.</summary>
        [JsonProperty("insights", Required = Required.Always)]
        public object Insights { get; set; }

        /// <summary>Translation Statistics</summary>
        [JsonProperty("statistics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationStatistics Statistics { get; set; }

        /// <summary>Origin Type</summary>
        [JsonProperty("(deprecated)originType", Required = Required.Default)]
        public OriginType OriginType { get; set; }

        /// <summary>Tagged content</summary>
        [JsonProperty("translationProposal", Required = Required.Default,NullValueHandling = NullValueHandling.Ignore)]
        public TaggedContent TranslationProposal { get; set; } = new TaggedContent();
    }
}
