/*
 * Enumerates the ways a task can end, each value mapped to the string written and read when
 * serialized.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public enum TaskOutcome
    {
        [EnumMember(Value = "rejected")]
        Rejected,
        [EnumMember(Value = "negotiated")]
        Negotiated,
        [EnumMember(Value = "accepted")]
        Accepted,
        [EnumMember(Value = "skipped")]
        Skipped,
        [EnumMember(Value = "done")]
        Done,
        /// <summary>
        /// Serializers that honor EnumMember use this exact camelCase string, not the member name.
        /// </summary>
        [EnumMember(Value = "contentRejected")]
        ContentRejected,
        [EnumMember(Value = "discarded")]
        Discarded,
        [EnumMember(Value = "retried")]
        Retried,
        [EnumMember(Value = "canceled")]
        Canceled,
    }
}
