/*
 * Top-level body returned by GetAccountSettingsAsync, holding only the nested UI settings object.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class AccountSettings
    {
        [JsonProperty("accountUISettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AccountUISettings AccountUISettings { get; set; }
    }
}
