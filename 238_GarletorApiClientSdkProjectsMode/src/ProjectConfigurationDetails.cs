using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    /// <summary>
    /// Read-side counterpart of ProjectConfiguration: each entry is a full ConfigurationItem rather
    /// than a bare ID. There is no TQA profile entry here. Any of the four may be null when the
    /// service leaves it out.
    /// </summary>
    public class ProjectConfigurationDetails
    {
        /// <summary>
        /// Translation Profile used by the project
        /// </summary>
        [JsonProperty(PropertyName = "translationProfile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ConfigurationItem TranslationProfile { get; set; }

        /// <summary>
        /// File Processing Configuration used by the project
        /// </summary>
        [JsonProperty(PropertyName = "fileProcessingConfiguration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ConfigurationItem FileProcessingConfiguration { get; set; }

        /// <summary>
        /// Pricing Model used by the project
        /// </summary>
        [JsonProperty(PropertyName = "pricingModel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ConfigurationItem PricingModel { get; set; }

        /// <summary>
        /// Workflow used by the project
        /// </summary>
        [JsonProperty(PropertyName = "workflow", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ConfigurationItem Workflow { get; set; }        
    }
}
