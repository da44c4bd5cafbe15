/*
 * Reports one running workflow, as listed in AllWorkflowsResponse.Workflows: its current status,
 * the trail of earlier statuses, the input it runs on and a single key/value setting.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class RunningWorkflow
    {
        /// <summary>
        /// Nullable enum, so an absent status stays null instead of taking the enum's first member.
        /// </summary>
        [JsonProperty("status", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public RunningWorkflowStatus? Status { get; set; }
        /// <summary>
        /// Each entry keeps its status and timestamp as raw strings, so no parsing or ordering
        /// happens here.
        /// </summary>
        [JsonProperty("statusHistory", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<StatusHistory> StatusHistory { get; set; }
        [JsonProperty("inputType", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string InputType { get; set; }
        [JsonProperty("inputId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string InputId { get; set; }
        [JsonProperty("settings", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public TaskSetting Settings { get; set; }
    }
}
