using Garletor.ApiClientSdk.AccountUsers.Model;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// The accounts a user is a member of.
    /// </summary>
    public class UseraccountOutput
    {
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<AccountUserResponse> Items { get; set; }

        [JsonProperty("itemCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ItemCount { get; set; }
    }
}
