using Garletor.ApiClientSdk.AccountUsers.Model;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// An active account user an administrator creates in an account.
    /// </summary>
    public class AdminAccountuserInput : AccountUserRequest
    {
        [JsonProperty("groupIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> GroupIds { get; set; }
    }
}
