/*
 * Shapes the JSON body for creating or updating a workflow. Every property is optional, and a null
 * one is omitted from the body, so only the fields that are set are written.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    /// <summary>
    /// Body sent to create or update a workflow; the service answers with a WorkflowEntityVenus.
    /// </summary>
    public class WorkflowVenus
    {
        [JsonProperty("name", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Name { get; set; }
        [JsonProperty("description", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Description { get; set; }
        [JsonProperty("templateId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string TemplateId { get; set; }
        /// <summary>
        /// The C# property name is plural, but the wire key named in the attribute stays
        /// "taskConfiguration", and that key is what is serialized.
        /// </summary>
        [JsonProperty("taskConfiguration", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<WorkflowTaskConfiguration> TaskConfigurations { get; set; }
        [JsonProperty("languageDirections", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<LanguageDirection> LanguageDirections { get; set; }
        [JsonProperty("location", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Location { get; set; }
    }
}
