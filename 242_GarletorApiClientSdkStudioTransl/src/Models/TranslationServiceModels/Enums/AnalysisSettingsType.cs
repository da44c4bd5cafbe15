/*
 * Holds the analysis setting kind. Its only member travels as "translationErrorRate", and as value
 * 0 it is also the default.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum AnalysisSettingsType
    {
        [EnumMember(Value = "translationErrorRate")]
        TRANSLATION_ERROR_RATE
    }
}
