/*
 * Tells whether a currency symbol stands before or after the amount, and JSON carries the
 * EnumMember strings rather than the numbers.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum CurrencySymbolPosition
    {
        /// <summary>
        /// Numbering starts at 1, so an unset field (value 0) matches neither member.
        /// </summary>
        [EnumMember(Value = "BeforeAmount")]
        BeforeAmount = 1,

        [EnumMember(Value = "AfterAmount")]
        AfterAmount = 2
    }
}
