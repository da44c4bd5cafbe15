using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// Moves memberships from one sign-in connection to another.
    /// </summary>
    public class UpdateConnectionIdRequest
    {
        [JsonProperty("oldConnectionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OldConnectionId { get; set; }

        [JsonProperty("newConnectionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string NewConnectionId { get; set; }
    }
}
