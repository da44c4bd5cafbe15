/*
 * Names the unit an analysis setting applies to, with each unit exchanged in JSON as its
 * upper-case name.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum AnalysisSettingsUnit
    {
        /// <summary>
        /// SEGMENT is 0, so an unset unit reads as SEGMENT.
        /// </summary>
        [EnumMember(Value = "SEGMENT")] SEGMENT,
        [EnumMember(Value = "PARAGRAPH")] PARAGRAPH,
        [EnumMember(Value = "DOCUMENT")] DOCUMENT,
        [EnumMember(Value = "TEXT")] TEXT
    }
}
