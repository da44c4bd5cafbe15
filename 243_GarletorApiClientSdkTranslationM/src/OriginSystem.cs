using System;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets OriginSystem
    /// </summary>
    public class OriginSystem
    {
        /// <summary>
        /// Gets or Sets SystemId
        /// </summary>
        [JsonProperty("systemId", NullValueHandling = NullValueHandling.Ignore)]
        public string SystemId { get; set; }

        /// <summary>
        /// Gets or Sets ResourceId
        /// </summary>
        [JsonProperty("resourceId", NullValueHandling = NullValueHandling.Ignore)]
        public string ResourceId { get; set; }

        /// <summary>
        /// Gets or Sets ResourceName
        /// </summary>
        [JsonProperty("resourceName", NullValueHandling = NullValueHandling.Ignore)]
        public string ResourceName { get; set; }

        /// <summary>
        /// Gets or Sets SystemName
        /// </summary>
        [JsonProperty("systemName", NullValueHandling = NullValueHandling.Ignore)]
        public string SystemName { get; set; }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public OriginSystemType? Type { get; set; }

        /// <summary>
        /// Gets or Sets ResourceType
        /// </summary>
        [JsonProperty("resourceType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ResourceType ResourceType { get; set; }
    }
}
