using Garletor.ApiClientSdk.AccountUsers.Model;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// An account user to create for a known account and user.
    /// </summary>
    public class AccountuserInputWithIds : AccountUserRequest
    {
        [JsonProperty("accountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountId { get; set; }

        [JsonProperty("userId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UserId { get; set; }
    }
}
