/*
 * Tagged content format, using the same three strings in the same order as ContentInputFormat, so
 * the numbers match as well.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TaggedContentFormat
    {
        [EnumMember(Value = "json-bcm")] JsonBcm,
        [EnumMember(Value = "plain")] Plain,
        [EnumMember(Value = "fragment-bcm")] FragmentBcm
    }
}
