/*
 * Lifecycle states of a task; serialized names are camelCase, so InProgress becomes "inProgress",
 * not the file enums' "in_progress".
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public enum TaskStatus
    {
        [EnumMember(Value = "created")]
        Created,
        [EnumMember(Value = "inProgress")]
        InProgress,
        [EnumMember(Value = "finished")]
        Finished,
        [EnumMember(Value = "failed")]
        Failed,
        [EnumMember(Value = "skipped")]
        Skipped,
    }
}
