/*
 * Defines the three states a project file can report, each mapped to its serialized string.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public enum ProjectFileStatus
    {
        [EnumMember(Value = "in_progress")]
        In_progress,
        [EnumMember(Value = "finished")]
        Finished,
        [EnumMember(Value = "canceled")]
        Canceled,
    }
}
