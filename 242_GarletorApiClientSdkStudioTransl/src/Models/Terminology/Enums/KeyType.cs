/*
 * Classifies a key as a value, operator, function or variable, and each is exchanged in JSON as
 * its upper-case string.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum KeyType
    {
        /// <summary>
        /// VALUE is 0 and so is the default of an unset field.
        /// </summary>
        [EnumMember(Value = "VALUE")] VALUE,
        [EnumMember(Value = "OPERATOR")] OPERATOR,
        [EnumMember(Value = "FUNCTION")] FUNCTION,
        [EnumMember(Value = "VARIABLE")] VARIABLE
    }
}
