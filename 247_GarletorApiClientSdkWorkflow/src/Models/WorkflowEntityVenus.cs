/*
 * Describes a whole workflow as the service returns it from the create, get, update and copy
 * calls, and as each item of AllWorkflowsResponse.Items. It joins into one object graph the
 * template the workflow refers to, per-task configuration, language directions, owner, path,
 * permissions and vendor orders. Every property is optional, so any nested list may be null rather
 * than empty and must be checked before it is enumerated.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class WorkflowEntityVenus
    {
        [JsonProperty("id", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Id { get; set; }
        [JsonProperty("name", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Name { get; set; }
        [JsonProperty("description", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Description { get; set; }
        /// <summary>
        /// TemplateId and WorkflowTemplate come from separate keys, and nothing here keeps the id
        /// and the object in step.
        /// </summary>
        [JsonProperty("templateId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string TemplateId { get; set; }
        [JsonProperty("workflowTemplate", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public WorkflowTemplate WorkflowTemplate { get; set; }
        /// <summary>
        /// The property name is plural but the JSON key is the singular taskConfiguration; renaming
        /// the key breaks the mapping.
        /// </summary>
        [JsonProperty("taskConfiguration", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<WorkflowTaskConfiguration> TaskConfigurations { get; set; }
        [JsonProperty("languageDirections", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<LanguageDirection> LanguageDirections { get; set; }
        [JsonProperty("owner", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public Owner Owner { get; set; }
        /// <summary>
        /// Path and Permissions correspond to the showPath and showPermissions flags that
        /// GetWorkflowAsync and the list parameters can send.
        /// </summary>
        [JsonProperty("path", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<PathPartOutput> Path { get; set; }
        [JsonProperty("permissions", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<string> Permissions { get; set; }
        [JsonProperty("location", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Location { get; set; }
        [JsonProperty("vendorOrders", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<VendorOrder> VendorOrders { get; set; }
    }
}
