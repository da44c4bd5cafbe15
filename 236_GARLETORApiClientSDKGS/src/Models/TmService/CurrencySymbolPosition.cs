using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Location of the currency symbol when usage of currency symbols are activated.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum CurrencySymbolPosition
    {
        /// <summary>
        /// The currency symbol is located prior to the amount.
        /// </summary>
        BeforeAmount = 1,

        /// <summary>
        /// The currency symbol is located after the amount.
        /// </summary>
        AfterAmount  = 2
    }
}
