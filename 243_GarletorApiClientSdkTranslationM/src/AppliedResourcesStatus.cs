/*
 * Reports the status of one applied resource: its resource type, a status and an optional message.
 * The two enums are non-nullable, so they are always written as names, and they take the enum's
 * zero value when missing from the JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class AppliedResourcesStatus
    {
        [JsonProperty(PropertyName = "resourceType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ResourceType ResourceType { get; set; }

        [JsonProperty(PropertyName = "status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public Status Status { get; set; }

        [JsonProperty(PropertyName = "statusMessage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string StatusMessage { get; set; }
    }
}
