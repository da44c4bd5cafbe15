/*
 * TM response shape, sent in JSON as "lite" or "legacy"; Lite is 0 and so is the default.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TranslationSettingTmResponseType
    {
        [EnumMember(Value = "lite")] Lite,
        [EnumMember(Value = "legacy")] Legacy
    }
}
