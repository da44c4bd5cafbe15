/*
 * One assignee of a task configuration, given by a nullable enum type, an id and a name. A missing
 * or null type leaves Type null rather than the enum's first member.
 */
using System;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class WorkflowTaskAssignee
    {
        [JsonProperty("type", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public WorkflowTaskAssigneeType? Type { get; set; }
        [JsonProperty("id", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Id { get; set; }
        [JsonProperty("name", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Name { get; set; }
    }
}
