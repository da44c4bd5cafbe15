/*
 * Target file states with their serialized strings; unlike ProjectFileStatus, it has no canceled
 * value.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public enum TargetFileStatus
    {
        [EnumMember(Value = "in_progress")]
        In_progress,
        [EnumMember(Value = "finished")]
        Finished,
    }
}
