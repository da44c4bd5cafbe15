using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Translation resource description. Contains resource identifier (resource_id) and resource type (tm or glossary).</summary>
    public class ResourceInstance
    {
        /// <summary>Defines the system of the specified resource. The tm_next and glossary_next systems are applied by default if systemId is not specified.</summary>
        [JsonProperty("systemId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SystemId { get; set; }

        /// <summary>Resource identifier.</summary>
        [JsonProperty("resourceId", Required = Newtonsoft.Json.Required.Always)]
        public string ResourceId { get; set; }

        /// <summary>Resource instance settings.</summary>
        [JsonProperty("settings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ResourceInstanceSettings Settings { get; set; }

        /// <summary>Resource type.</summary>
        [JsonProperty("type", Required = Newtonsoft.Json.Required.Always)]
        public ResourceInstanceType Type { get; set; }
    }
}
