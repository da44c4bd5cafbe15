using Garletor.ApiClientSdk.AccountUsers.Model;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// Several account users to create at once.
    /// </summary>
    public class AccountuserInputBulk
    {
        [JsonProperty("accountUsers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<AccountUserRequest> AccountUsers { get; set; }
    }
}
