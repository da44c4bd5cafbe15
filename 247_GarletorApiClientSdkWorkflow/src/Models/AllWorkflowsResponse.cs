/*
 * Holds the JSON reply of the workflow list call in WorkflowService.GetWorkflowListAsync. Every
 * key uses Required.Default, so a key that is missing or null leaves its property null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class AllWorkflowsResponse
    {
        [JsonProperty("items", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<WorkflowEntityVenus> Items { get; set; }
        /// <summary>
        /// Nullable, so a missing count stays null instead of reading as zero.
        /// </summary>
        [JsonProperty("itemCount", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public int? ItemCount { get; set; }
        [JsonProperty("workflows", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<RunningWorkflow> Workflows { get; set; }
    }
}
