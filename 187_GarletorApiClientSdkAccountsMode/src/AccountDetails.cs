/*
 * Wraps one account and its access grants as a single response body; GetAccountAsync deserializes
 * into this shape.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class AccountDetails
    {
        [JsonProperty("account", NullValueHandling = NullValueHandling.Ignore)]
        public Account Account { get; set; }

        /// <summary>
        /// Null when the key is absent or null; nothing here creates an empty list.
        /// </summary>
        [JsonProperty("accessGrants", NullValueHandling = NullValueHandling.Ignore)]
        public List<AccessGrant> AccessGrants { get; set; }
    }
}
