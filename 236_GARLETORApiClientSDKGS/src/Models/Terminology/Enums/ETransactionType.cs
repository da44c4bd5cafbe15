/*
 * Transaction types that Newtonsoft's StringEnumConverter writes as strings, not numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ETransactionType
    {
        /// <summary>
        /// Written and read as "created", not "Create".
        /// </summary>
        [EnumMember(Value = "created")]
        Create,

        [EnumMember(Value = "modified")]
        Modify
    }
}
