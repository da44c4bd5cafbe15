/*
 * Sorts a resource instance as MT, TM or TB, and each is exchanged in JSON as that same upper-case
 * string.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ResourceInstanceType
    {
        [EnumMember(Value = "MT")] MT,
        [EnumMember(Value = "TM")] TM,
        [EnumMember(Value = "TB")] TB
    }
}
