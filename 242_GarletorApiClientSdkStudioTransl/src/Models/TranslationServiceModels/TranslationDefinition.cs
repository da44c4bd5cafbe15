using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// TranslationDefinition holds translation information: which profile to use, the settings for the translation, and the resources to use.
    /// </summary>
    public class TranslationDefinition
    {
        /// <summary>
        /// Gets or sets the translation settings.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "settings")]
        public TranslationRequestSetting Settings { get; set; }

        ///<summary>
        /// The id of the inline translation profile.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "translationProfileId")]
        public string TranslationProfileId { get; set; }

        ///<summary>
        /// A list of ResourceInstance objects to be used within the translation.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "resources")]
        public ICollection<ResourceInstance> Resources { get; set; }
    }
}
