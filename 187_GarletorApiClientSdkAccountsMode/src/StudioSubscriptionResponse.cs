using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    /// <summary>
    /// Studio subscription response.
    /// </summary>
    public class StudioSubscriptionResponse
    {
        /// <summary>
        /// Subscription object.
        /// </summary>
        [JsonProperty("subscription", Required = Required.AllowNull, NullValueHandling = NullValueHandling.Ignore)]
        public StudioSubscription Subscription { get; set; }
    }
}
