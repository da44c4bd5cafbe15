using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// TranslationModel holds a translation.
    /// </summary>
    public class TranslationModel
    {
        /// <summary>
        /// Gets or sets the translation proposal.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "translationProposal")]
        public TaggedContent TranslationProposal { get; set; } = new TaggedContent();

        /// <summary>
        /// Gets or sets the translation origin.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "origin")]
        public OriginSystem Origin { get; set; }

        /// <summary>
        /// Gets or sets the insights.
        /// </summary>
        [JsonProperty(Required = Required.AllowNull, PropertyName = "insights")]
        public dynamic Insights { get; set; }

        /// <summary>
        /// Gets or sets the statistics.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "statistics")]
        public TranslationStatistics Statistics { get; set; }

        ///<summary>
        /// Gets or sets the type of the translation origin.<br/>
        ///</summary>
        [JsonProperty(Required = Required.Default, PropertyName = "(deprecated)originType")]
        public OriginType OriginType { get; set; }
    }
}
