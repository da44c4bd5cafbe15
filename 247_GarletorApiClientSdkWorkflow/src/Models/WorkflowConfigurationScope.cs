/*
 * Names the scope that a task configuration applies to, by type and value.
 */
using System;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class WorkflowConfigurationScope
    {
        /// <summary>
        /// Required.Always makes deserialization throw when type is missing or null.
        /// </summary>
        [JsonProperty("type", Required = Required.Always)] 
        public ScopeType? Type { get; set; }
        [JsonProperty("value", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Value { get; set; }
    }
}
