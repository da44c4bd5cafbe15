using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// The e-mail domains to look for.
    /// </summary>
    public class FindDomainsRequest
    {
        [JsonProperty("domains", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Domains { get; set; }
    }
}
