using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// Project configuration details.
    /// </summary>
    public class ProjectConfigurationDetails
    {
        /// <summary>
        /// Gets or sets translation profile.
        /// </summary>
        [JsonProperty(PropertyName = "translationProfile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ConfigurationItem TranslationProfile { get; set; }

        /// <summary>
        /// Gets or sets pricing model.
        /// </summary>
        [JsonProperty(PropertyName = "pricingModel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ConfigurationItem PricingModel { get; set; }

        /// <summary>
        /// Gets or sets workflow.
        /// </summary>
        [JsonProperty(PropertyName = "workflow", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ConfigurationItem Workflow { get; set; }
    }
}
