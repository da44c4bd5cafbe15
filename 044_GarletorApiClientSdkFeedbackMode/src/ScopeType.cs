/*
 * Scope kinds. StringEnumConverter writes and reads these EnumMember values in Scope.Type.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public enum ScopeType
    {
        [EnumMember(Value = "all")]
        All,
        [EnumMember(Value = "specific")]
        Specific,
    }
}
