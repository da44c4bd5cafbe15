using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// How many memberships were moved.
    /// </summary>
    public class UpdateConnectionIdResponse
    {
        [JsonProperty("updated", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Updated { get; set; }
    }
}
