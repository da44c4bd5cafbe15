/*
 * Envelope for GetAccountSubscriptionsAsync; Subscription is null if the subscription key is
 * absent.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class AccountSubscriptionResult
    {
        [JsonProperty("subscription", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AccountSubscription Subscription { get; set; }
    }
}
