using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    /// System and resource that produced a result. Type is nullable, but ResourceType is not.
    /// </summary>
    public class OriginSystem
    {
        /// <summary>
        /// Gets or set System id.
        /// </summary>
        /// <value>Returns System id that is including the resource.</value>
        [JsonProperty(PropertyName = "systemId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string SystemId { get; set; }

        /// <summary>
        /// Gets or set Resource id.
        /// </summary>
        /// <value>Returns Resource id.</value>
        [JsonProperty(PropertyName = "resourceId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string ResourceId { get; set; }

        /// <summary>
        /// Gets or set Resource name.
        /// </summary>
        /// <value>Returns Resource name.</value>
        [JsonProperty(PropertyName = "resourceName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string ResourceName { get; set; }

        /// <summary>
        /// Gets or set System name.
        /// </summary>
        /// <value>Returns System name that is including the resource.</value>
        [JsonProperty(PropertyName = "systemName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string SystemName { get; set; }

        /// <summary>
        /// Gets or set Type.
        /// </summary>
        /// <value>Returns type of origin system.</value>
        [JsonProperty(PropertyName = "type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public OriginSystemType? Type { get; set; }

        /// <summary>
        /// Gets or set Resource type.
        /// </summary>
        /// <value>Returns Resource type that is including the resource.</value>
        [JsonProperty(PropertyName = "resourceType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ResourceType ResourceType { get; set; }
    }
}
