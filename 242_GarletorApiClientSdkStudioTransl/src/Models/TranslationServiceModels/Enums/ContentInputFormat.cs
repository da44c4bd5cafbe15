/*
 * Gives the format of input content. The lower-case, hyphenated JSON strings cannot be C#
 * identifiers, so EnumMember maps them to Pascal-case names.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ContentInputFormat
    {
        [EnumMember(Value = "json-bcm")] JsonBcm,
        [EnumMember(Value = "plain")] Plain,
        [EnumMember(Value = "fragment-bcm")] FragmentBcm
    }
}
