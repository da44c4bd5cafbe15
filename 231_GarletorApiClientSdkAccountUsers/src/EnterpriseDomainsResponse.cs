using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// A page of enterprise e-mail domains.
    /// </summary>
    public class EnterpriseDomainsResponse
    {
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<EnterpriseDomainResponse> Items { get; set; }

        [JsonProperty("itemCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ItemCount { get; set; }
    }
}
