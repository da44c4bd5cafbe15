/*
 * Names which resource kind a translation request should favour, each sent as its upper-case
 * string.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TranslationRequestSettingFavour
    {
        /// <summary>
        /// ALL is 0, so an unset setting means ALL.
        /// </summary>
        [EnumMember(Value = "ALL")] ALL,
        [EnumMember(Value = "TM")] TM,
        [EnumMember(Value = "MT")] MT,
        [EnumMember(Value = "BM")] BM
    }
}
