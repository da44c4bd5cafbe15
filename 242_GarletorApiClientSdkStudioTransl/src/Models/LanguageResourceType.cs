/*
 * Kinds of language resource, serialized as strings by StringEnumConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum LanguageResourceType
    {
        /// <summary>
        /// Each EnumMember value equals its member name, so the JSON matches the plain names;
        /// renaming a member while keeping its EnumMember value keeps the wire string unchanged.
        /// </summary>
        [EnumMember(Value = "Undefined")]
        Undefined,
        [EnumMember(Value = "Variables")]
        Variables,
        [EnumMember(Value = "Abbreviations")]
        Abbreviations,
        [EnumMember(Value = "OrdinalFollowers")]
        OrdinalFollowers,
        [EnumMember(Value = "SegmentationRules")]
        SegmentationRules,
        [EnumMember(Value = "DateTimeRecognizer")]
        DateTimeRecognizer,
        [EnumMember(Value = "NumberRecognizer")]
        NumberRecognizer,
        [EnumMember(Value = "MeasurementRecognizer")]
        MeasurementRecognizer,
        [EnumMember(Value = "CurrencyRecognizer")]
        CurrencyRecognizer,
    }
}
