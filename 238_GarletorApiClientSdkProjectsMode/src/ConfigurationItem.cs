/*
 * Names a configuration item by id with an optional strategy. Either property is left null when
 * absent and omitted on write while null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class ConfigurationItem
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
        [JsonProperty("strategy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ConfigurationStrategy? Strategy { get; set; }
    }
}
