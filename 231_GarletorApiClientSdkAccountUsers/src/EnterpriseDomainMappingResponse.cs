using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// A mapping of an enterprise e-mail domain to an account, as stored.
    /// </summary>
    public class EnterpriseDomainMappingResponse
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("enterpriseDomainId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EnterpriseDomainId { get; set; }

        [JsonProperty("accountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountId { get; set; }
    }
}
