using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// The e-mail domains that were found and removed.
    /// </summary>
    public class Response6
    {
        [JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Items { get; set; }
    }
}
