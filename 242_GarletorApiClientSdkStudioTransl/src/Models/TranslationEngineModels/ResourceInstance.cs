using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core;
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationEngineModels
{
    /// <summary>
    /// A resource used by a translation engine for one language pair. The type goes through
    /// TolerantEnumConverter, so a type value this client does not know is expected to be tolerated
    /// instead of failing the whole object.
    /// </summary>
    public class ResourceInstance
    {
        /// <summary>
        /// The ID of the resource used in the translation engine.
        /// The format of the ID can depend on the resource type and the backend that implements the translation.
        /// For example in case of TM, the ID can be a file path.
        ///</summary>
        [JsonProperty("resourceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ResourceId { get; set; }

        /// <summary>
        /// The type of the resource.
        ///</summary>
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(TolerantEnumConverter))]
        public Models.TranslationServiceModels.Enums.ResourceType? Type { get; set; }

        /// <summary>
        /// The selected settings for the resource. The selected options for the given resource.
        ///</summary>
        [JsonProperty("selectedSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SelectedSettings SelectedSettings { get; set; }
        
        /// <summary>
        /// The Id related to where the resource is stored, in order to access it.
        /// </summary>
        [JsonProperty("systemId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SystemId { get; set; }
    }
}
