using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for can consume entitlement call
    /// </summary>
    public class CanConsumeEntitlementResponse
    {
        /// <summary>
        /// true/false - Can consume entitlement.
        /// </summary>
        [JsonProperty(PropertyName = "canConsume", Required = Required.Always)]
        public bool CanConsume { get; set; }
    }
}
