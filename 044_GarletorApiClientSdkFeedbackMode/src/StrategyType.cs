/*
 * Propagation strategies. StringEnumConverter on Propagation.Type writes and reads them as "hash"
 * and "identifier".
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public enum StrategyType
    {
        [EnumMember(Value = "hash")]
        Hash,
        [EnumMember(Value = "identifier")]
        Identifier,
    }
}
