using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// Sets the order system account id of an account user.
    /// </summary>
    public class UpdateAccountuserOosAccountIdRequest
    {
        [JsonProperty("accountUserId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountUserId { get; set; }

        [JsonProperty("oosAccountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OosAccountId { get; set; }
    }
}
