/*
 * Output format of a translation request, with the same wire strings and numbers as
 * ContentInputFormat and TaggedContentFormat.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TranslationRequestSettingOutputFormat
    {
        [EnumMember(Value = "json-bcm")] JsonBcm,
        [EnumMember(Value = "plain")] Plain,
        [EnumMember(Value = "fragment-bcm")] FragmentBcm
    }
}
