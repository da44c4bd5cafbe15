using Newtonsoft.Json;

namespace Garletor.BestMatchService.Contracts.Subscription
{
    /// <summary>
    /// Represents a subscription response.
    /// </summary>
    public class SubscriptionResponse
    {
        /// <summary>
        /// Gets or sets the subscription.
        /// </summary>
        /// <value>
        /// The subscription.
        /// </value>
        [JsonProperty("subscription", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public Subscription Subscription { get; set; }
    }
}
