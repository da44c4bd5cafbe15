/*
 * Resource kinds exchanged as EnumMember strings. Note the mixed casing: "unknownValue" is lower
 * camel case while the others are upper case.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ResourceType
    {
        [EnumMember(Value = "MT")] MT,
        [EnumMember(Value = "TB")] TB,
        [EnumMember(Value = "TM")] TM,
        [EnumMember(Value = "LLM")] LLM,
        /// <summary>
        /// UnknownValue is 4. Mt below equals MT (0), so a switch cannot have separate cases for
        /// the two.
        /// </summary>
        [EnumMember(Value = "unknownValue")] UnknownValue,
        /// <summary>The provider's name for <see cref="MT"/>.</summary>
        Mt = MT
    }
}
