using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    /// <summary>
    /// What the workflow does when a task fails; sent by its wire name.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum WorkflowTaskConfigurationErrorHandling
    {
        [EnumMember(Value = "ignore")]
        Ignore,
        [EnumMember(Value = "throw")]
        Throw,
        [EnumMember(Value = "manual")]
        Manual
    }
}
