/*
 * Describes an account subscription as it arrives inside AccountSubscriptionResult, with
 * identifiers, raw date strings, the current detail block and status flags.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class AccountSubscription
    {
        /// <summary>
        /// Required.Default lets each key be missing or null, and NullValueHandling.Ignore skips
        /// nulls, so absent fields keep null strings or false booleans.
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("creationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreationDate { get; set; }

        [JsonProperty("lastModifiedDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LastModifiedDate { get; set; }

        [JsonProperty("apiVersion", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ApiVersion { get; set; }

        [JsonProperty("accountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountId { get; set; }

        /// <summary>
        /// The C# name differs from the JSON key currentSubscriptionDetails. Renaming the property
        /// keeps the mapping, but changing the attribute string breaks it.
        /// </summary>
        [JsonProperty("currentSubscriptionDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AccountSubscriptionDetail CurrentAccountSubscriptionDetails { get; set; }

        /// <summary>
        /// Each flag is false when its key is absent, so a sent false cannot be told apart from a
        /// missing one.
        /// </summary>
        [JsonProperty("sandbox", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Sandbox { get; set; }

        [JsonProperty("wasTrial", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool WasTrial { get; set; }

        [JsonProperty("expired", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Expired { get; set; }

        [JsonProperty("canTranslate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CanTranslate { get; set; }

        [JsonProperty("enabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Enabled { get; set; }
    }
}
