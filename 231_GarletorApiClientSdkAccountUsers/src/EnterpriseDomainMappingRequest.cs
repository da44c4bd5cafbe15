using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// Maps an enterprise e-mail domain to an account.
    /// </summary>
    public class EnterpriseDomainMappingRequest
    {
        [JsonProperty("enterpriseDomainId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EnterpriseDomainId { get; set; }

        [JsonProperty("accountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountId { get; set; }
    }
}
