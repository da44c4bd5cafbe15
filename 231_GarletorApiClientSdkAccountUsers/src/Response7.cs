using Garletor.ApiClientSdk.AccountUsers.Model;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// A page of invitations.
    /// </summary>
    public class Response7
    {
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<InvitationResponse> Items { get; set; }

        [JsonProperty("itemCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ItemCount { get; set; }
    }
}
