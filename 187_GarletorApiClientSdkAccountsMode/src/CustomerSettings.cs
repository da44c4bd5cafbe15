/*
 * Two customer-view flags nested in AccountUISettings; each reads false when its key is absent or
 * null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class CustomerSettings
    {
        [JsonProperty("showKeyContact", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowKeyContact { get; set; }

        [JsonProperty("showUsers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ShowUsers { get; set; }
    }
}
