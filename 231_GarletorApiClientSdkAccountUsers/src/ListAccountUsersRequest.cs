using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// Filters of an account user listing sent in the body.
    /// </summary>
    public class ListAccountUsersRequest
    {
        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ListAccountUsersRequestStatus? Status { get; set; }

        [JsonProperty("accountUserIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> AccountUserIds { get; set; }

        [JsonProperty("userIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> UserIds { get; set; }

        [JsonProperty("top", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Top { get; set; }

        [JsonProperty("skip", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Skip { get; set; }
    }
}
