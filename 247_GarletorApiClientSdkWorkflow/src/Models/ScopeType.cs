using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    /// <summary>
    /// What a task configuration applies to; sent by its wire name.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ScopeType
    {
        [EnumMember(Value = "global")]
        Global,
        [EnumMember(Value = "user")]
        User,
        [EnumMember(Value = "targetLanguage")]
        TargetLanguage
    }
}
