/*
 * Maps the subscription object inside StudioSubscriptionResponse: identifiers, the current period
 * details and status flags.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    /// <summary>
    /// Represents the studio account level subscription
    /// </summary>
    public class StudioSubscription
    {
        /// <summary>
        /// These attributes set only the key name, so default null handling applies. An absent key
        /// leaves a bool false, but a JSON null for a bool here fails conversion.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "accountId")]
        public string AccountId { get; set; }

        [JsonProperty(PropertyName = "currentSubscriptionDetails")]
        public StudioSubscriptionDetails CurrentSubscriptionDetails { get; set; }

        [JsonProperty(PropertyName = "sandbox")]
        public bool Sandbox { get; set; }

        [JsonProperty(PropertyName = "wasTrial")]
        public bool WasTrial { get; set; }

        [JsonProperty(PropertyName = "expired")]
        public bool Expired { get; set; }

        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }

        [JsonProperty(PropertyName = "canTranslate")]
        public bool CanTranslate { get; set; }
    }
}
