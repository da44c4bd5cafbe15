/*
 * Sets how one task of a workflow runs: the scope it covers, who is assigned, which task template
 * it configures, whether it is skipped, when it is due and how errors are handled.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class WorkflowTaskConfiguration
    {
        [JsonProperty("scope", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public WorkflowConfigurationScope Scope { get; set; }
        [JsonProperty("assignees", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<WorkflowTaskAssignee> Assignees { get; set; }
        [JsonProperty("taskTemplateId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string TaskTemplateId { get; set; }
        [JsonProperty("isSkipped", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public bool? IsSkipped { get; set; }
        [JsonProperty("dueBy", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string DueBy { get; set; }
        /// <summary>
        /// Starts as Manual. Because null JSON values are ignored, an absent or null errorHandling
        /// keeps Manual, and on serialization the field is sent as Manual unless it has been
        /// changed.
        /// </summary>
        [JsonProperty("errorHandling", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public WorkflowTaskConfigurationErrorHandling? ErrorHandling { get; set; } = WorkflowTaskConfigurationErrorHandling.Manual;
    }
}
