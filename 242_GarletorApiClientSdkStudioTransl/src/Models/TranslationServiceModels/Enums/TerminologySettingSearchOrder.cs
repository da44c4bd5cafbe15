/*
 * Order in which terminology sources are searched, exchanged as upper-case strings.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TerminologySettingSearchOrder
    {
        /// <summary>
        /// PARALLEL is 0 and therefore the default.
        /// </summary>
        [EnumMember(Value = "PARALLEL")] PARALLEL,
        [EnumMember(Value = "SEQUENTIAL")] SEQUENTIAL,
        [EnumMember(Value = "HIERARCHICAL")] HIERARCHICAL
    }
}
