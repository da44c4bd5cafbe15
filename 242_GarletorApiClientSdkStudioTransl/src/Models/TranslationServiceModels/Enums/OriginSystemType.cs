/*
 * Origin system values are exchanged as upper-case strings. The alias at the end adds no new
 * value, so the enum still holds three distinct numbers.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum OriginSystemType
    {
        [EnumMember(Value = "PLAIN")] PLAIN,
        [EnumMember(Value = "AUTO_LEARNED")] AUTO_LEARNED,
        /// <summary>
        /// Members added after this line keep PLAIN at 0, and TranslationMemory takes that same 0
        /// and compares equal to it.
        /// </summary>
        [EnumMember(Value = "SUBSEGMENT")] SUBSEGMENT,
        /// <summary>A plain translation memory match (same as <see cref="PLAIN"/>).</summary>
        TranslationMemory = PLAIN
    }
}
