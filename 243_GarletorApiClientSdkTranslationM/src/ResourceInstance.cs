using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets ResourceInstance
    /// </summary>
    public class ResourceInstance
    {
        /// <summary>
        /// Gets or Sets SystemId
        /// </summary>
        [JsonProperty("systemId", NullValueHandling = NullValueHandling.Ignore)]
        public string SystemId { get; set; }

        /// <summary>
        /// Gets or Sets ResourceId
        /// </summary>
        [JsonProperty("resourceId", Required = Required.Always)]
        public string ResourceId { get; set; }

        /// <summary>
        /// Gets or Sets Settings
        /// </summary>
        [JsonProperty("settings", NullValueHandling = NullValueHandling.Ignore)]
        public Settings Settings { get; set; }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [JsonProperty("type", Required = Required.Always)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ResourceInstanceType Type { get; set; }
    }
}
