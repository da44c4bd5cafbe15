using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// An enterprise e-mail domain as stored.
    /// </summary>
    public class EnterpriseDomainResponse
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("connectionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ConnectionId { get; set; }
    }
}
