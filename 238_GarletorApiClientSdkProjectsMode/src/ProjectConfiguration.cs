using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    /// <summary>
    /// Plain string IDs sent to the service. Every ID here except TranslationProfileId is dropped
    /// from the JSON when null, so clearing one of them by setting it to null sends nothing at all.
    /// </summary>
    public class ProjectConfiguration
    {
        /// <summary>
        /// The ID of the Pricing Model to associate with this project. This can be set to `null` if the project workflow is
        /// `PRE_TRANSLATE`.
        /// </summary>
        [JsonProperty(PropertyName = "pricingModelId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PricingModelId { get; set; }

        /// <summary>
        /// The ID of the project Workflow to associate with this project. This can be set to `null`.
        /// </summary>
        [JsonProperty(PropertyName = "workflowId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string WorkflowId { get; set; }

        /// <summary>
        /// The ID of the Translation Profile to associate with this project. This can be set to `null`.
        /// </summary>
        [JsonProperty(PropertyName = "translationProfileId", Required = Required.Default)]
        public string TranslationProfileId { get; set; }

        /// <summary>
        /// The ID of the File Processing Configuration to associate with this project. This can be set to `null`.
        /// </summary>
        [JsonProperty(PropertyName = "fileProcessingConfigurationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileProcessingConfigurationId { get; set; }
        
        /// <summary>
        /// The ID of the TQA Profile to associate with this project. This can be set to `null`.
        /// </summary>
        [JsonProperty(PropertyName = "tqaProfileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TQAProfileId { get; set; }
    }
}
