using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    /// <summary>
    /// State of a running workflow; sent by its wire name.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum RunningWorkflowStatus
    {
        [EnumMember(Value = "created")]
        Created,
        [EnumMember(Value = "inProgress")]
        InProgress,
        [EnumMember(Value = "completed")]
        Completed,
        [EnumMember(Value = "failed")]
        Failed,
        [EnumMember(Value = "canceled")]
        Canceled
    }
}
