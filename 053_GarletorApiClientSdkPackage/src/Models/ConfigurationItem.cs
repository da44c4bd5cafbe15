using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// Project configuration item.
    /// </summary>
    public class ConfigurationItem
    {
        /// <summary>
        /// Gets or sets id.
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the strategy.
        /// </summary>
        [JsonProperty(PropertyName = "strategy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Strategy { get; set; }
    }
}
