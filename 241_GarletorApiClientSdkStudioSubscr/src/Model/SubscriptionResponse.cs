namespace Garletor.ApiClientSdk.StudioSubscription.Model
{
    using Newtonsoft.Json;

    /// <summary>
    /// Subscription response from studio subscription server
    /// </summary>
    public class SubscriptionResponse
    {
        /// <summary>
        /// Entitlement ID
        /// </summary>
        [JsonProperty("name", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Product code
        /// </summary>
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// Total number of seats available for concurrent sessions
        /// </summary>
        [JsonProperty("size", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int Size { get; set; }

        /// <summary>
        /// Left TTL in seconds
        /// </summary>
        [JsonProperty("ttl", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int Ttl { get; set; }
    }
}
