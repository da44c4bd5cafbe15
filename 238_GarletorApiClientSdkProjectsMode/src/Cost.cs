/*
 * Amount with its currency. Total is a non-nullable decimal, so a missing total reads as 0 and is
 * always written.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class Cost
    {
        [JsonProperty("total", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal Total { get; set; }
        [JsonProperty("currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Currency Currency { get; set; }
    }
}
