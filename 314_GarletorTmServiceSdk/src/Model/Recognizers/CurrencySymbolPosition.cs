using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.TmService.Sdk.Model.Recognizers
{
    /// <summary>
    /// Defines the possible positions of the currency symbol.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum CurrencySymbolPosition
    {
        /// <summary>
        /// Places the currency symbol before the amount of money.
        /// </summary>
        BeforeAmount = 1,

        /// <summary>
        /// Places the currency symbol after the amount of money.
        /// </summary>
        AfterAmount
    }
}
