/*
 * Terminology lookup type. SearchType has the same names, but here FUZZY_TRI is 1 and FUZZY is 2,
 * so casting between the two by number swaps them.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TerminologySettingLookupType
    {
        [EnumMember(Value = "NORMAL")] NORMAL,
        [EnumMember(Value = "FUZZY_TRI")] FUZZY_TRI,
        [EnumMember(Value = "FUZZY")] FUZZY
    }
}
