/*
 * Describes a project template in JSON: its id, name, description, validity flag, language
 * directions, location, bundle, and the ids of the file processing configuration, translation
 * profile, workflow and pricing model it refers to. Unlike the neighbouring models, its attributes
 * set only the key, so null handling and required-ness fall back to the serializer's own settings.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class ProjectTemplate
    {
        [JsonProperty("languageDirections")]
        public LanguageDirection[] LanguageDirections { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("isValid")]
        public bool IsValid { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("bundle")]
        public string Bundle { get; set; }

        [JsonProperty("fileProcessingConfigurationId")]
        public string FileProcessingConfigurationId { get; set; }

        [JsonProperty("translationProfileId")]
        public string TranslationProfileId { get; set; }

        [JsonProperty("location")]
        public string Location { get; set; }

        [JsonProperty("locationPath")]
        public string LocationPath { get; set; }

        [JsonProperty("workflowId")]
        public string WorkflowId { get; set; }

        [JsonProperty("pricingModelId")]
        public string PricingModelId { get; set; }
    }
}
