/*
 * Holds the import status values, each sent in JSON as an upper-case string identical to the
 * member name.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ImportStatus
    {
        /// <summary>
        /// Values run from 0 to 6 in declaration order, so PENDING is also what an unset field
        /// holds.
        /// </summary>
        [EnumMember(Value = "PENDING")] PENDING,
        [EnumMember(Value = "QUEUED")] QUEUED,
        [EnumMember(Value = "PROCESSING")] PROCESSING,
        [EnumMember(Value = "DONE")] DONE,
        [EnumMember(Value = "CANCELED")] CANCELED,
        [EnumMember(Value = "FAILED")] FAILED,
        [EnumMember(Value = "ERROR")] ERROR
    }
}
