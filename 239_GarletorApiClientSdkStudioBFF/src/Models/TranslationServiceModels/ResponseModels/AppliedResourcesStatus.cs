using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    /// Status of one applied resource. Both enums are non-nullable, so a missing key leaves the
    /// enum's default value.
    /// </summary>
    public class AppliedResourcesStatus
    {
        /// <summary>
        /// Gets or set Resource Type.
        /// </summary>
        /// <value>Returns ResourceType.</value>
        [JsonProperty(PropertyName = "resourceType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ResourceType ResourceType { get; set; }

        /// <summary>
        /// Gets or set status.
        /// </summary>
        /// <value>Returns Status.</value>
        [JsonProperty(PropertyName = "status", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public Status Status { get; set; }

        /// <summary>
        /// Gets or set Status Message.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty(PropertyName = "statusMessage", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string StatusMessage { get; set; }
    }
}
