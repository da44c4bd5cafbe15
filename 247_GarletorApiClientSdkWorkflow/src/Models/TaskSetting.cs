/*
 * A single key/value string pair, used as the Settings of a RunningWorkflow. Both sides are
 * optional on deserialization.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class TaskSetting
    {
        [JsonProperty("key", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Key { get; set; }
        [JsonProperty("value", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Value { get; set; }
    }
}
