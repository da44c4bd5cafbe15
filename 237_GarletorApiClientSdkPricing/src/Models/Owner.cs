/*
 * An id and type pair identifying a resource's owner. Both fields are required, so a null or
 * missing value makes Newtonsoft throw.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Owner of a resource.
    /// </summary>
    public class Owner
    {
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty("type", Required = Required.Always)]
        public string Type { get; set; }
    }
}
