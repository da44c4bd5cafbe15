using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Translation definition.</summary>
    public class TranslationDefinition
    {
        /// <summary>Translation session settings. </summary>
        [JsonProperty("settings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationRequestSetting Settings { get; set; }

        /// <summary>Describes how translation will be processed. Available values: "Fast", "Balanced" and "Accurate".</summary>
        [JsonProperty("translationProfileId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TranslationProfileId { get; set; }

        /// <summary>Translation resources. Translation memories and termbases.</summary>
        [JsonProperty("resources", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ResourceInstance> Resources { get; set; }
    }
}
