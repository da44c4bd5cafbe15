using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// A page of enterprise domain mappings.
    /// </summary>
    public class EnterpriseDomainMappingsResponse
    {
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<EnterpriseDomainMappingResponse> Items { get; set; }

        [JsonProperty("itemCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ItemCount { get; set; }
    }
}
