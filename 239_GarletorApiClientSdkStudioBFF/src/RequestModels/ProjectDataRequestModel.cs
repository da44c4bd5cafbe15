using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.RequestModels
{
    /// <summary>
    /// Payload for creating a project. Properties marked Required.Always must be present;
    /// serializing with a null value throws, so set them before sending.
    /// </summary>
    public class ProjectDataRequestModel
    {
        /// <summary>
        /// Project target languages.
        /// </summary>
        [JsonProperty(PropertyName = "targetLanguages", Required = Required.Always)]
        public List<string> TargetLanguages { get; set; }
        /// <summary>
        /// Project source language.
        /// </summary>
        [JsonProperty(PropertyName = "sourceLanguage", Required = Required.Always)]
        public string SourceLanguage { get; set; }
        /// <summary>
        /// Project allow workflow management.
        /// </summary>
        [JsonProperty(PropertyName = "allowWorkflowManagement", Required = Required.Always)]
        public bool AllowWorkflowManagement { get; set; }
        /// <summary>
        /// Project workflow id.
        /// </summary>
        [JsonProperty(PropertyName = "workflowId", Required = Required.Default)]
        public string WorkflowId { get; set; }
        /// <summary>
        /// Project project template id.
        /// </summary>
        [JsonProperty(PropertyName = "projectTemplateId", Required = Required.Default)]
        public string ProjectTemplateId { get; set; }
        /// <summary>
        /// Project name.
        /// </summary>
        [JsonProperty(PropertyName = "projectName", Required = Required.Always)]
        public string ProjectName { get; set; }
        /// <summary>
        /// Project due date.
        /// </summary>
        [JsonProperty(PropertyName = "dueDate", Required = Required.Always)]
        public DateTime? DueDate { get; set; }
        /// <summary>
        /// Project location name.
        /// </summary>
        [JsonProperty(PropertyName = "locationName", Required = Required.Always)]
        public string LocationName { get; set; }
        /// <summary>
        /// Project location id.
        /// </summary>
        [JsonProperty(PropertyName = "locationId", Required = Required.Always)]
        public string LocationId { get; set; }
        /// <summary>
        /// Project description.
        /// </summary>
        [JsonProperty(PropertyName = "description", Required = Required.Default)]
        public string Description { get; set; }
        /// <summary>
        /// Project pricing model id.
        /// </summary>
        [JsonProperty(PropertyName = "pricingModelId", Required = Required.Default)]
        public string PricingModelId { get; set; }
        /// <summary>
        /// Project configuration id.
        /// </summary>
        [JsonProperty(PropertyName = "configurationId", Required = Required.Always)]
        public string ConfigurationId { get; set; }
        /// <summary>
        /// Project translation profile id.
        /// </summary>
        [JsonProperty(PropertyName = "translationProfileId", Required = Required.Always)]
        public string TranslationProfileId { get; set; }
        /// <summary>
        /// Project allowed source editing.
        /// </summary>
        [JsonProperty(PropertyName = "allowSourceEditing", Required = Required.Always)]
        public bool AllowSourceEditing { get; set; }
        /// <summary>
        /// Project files
        /// </summary>
        [JsonProperty(PropertyName = "projectFiles", Required = Required.Always)]
        public List<ProjectFileModel> ProjectFiles { get; set; }
    }
}
