using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// An enterprise e-mail domain and the sign-in connection it belongs to.
    /// </summary>
    public class EnterpriseDomainRequest
    {
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("connectionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ConnectionId { get; set; }
    }
}
