using System.Globalization;

namespace Garletor.Core.Globalization
{
    /// <summary>
    /// Extension helpers over CultureInfo for currency layout decisions.
    /// </summary>
    public static class CoreCultureInfoExtensions
    {
        /// <summary>
        /// Even CurrencyPositivePattern values (0 "$n", 2 "$ n") put the symbol first; odd ones (1
        /// "n$", 3 "n $") put it after.
        /// </summary>
        public static bool CurrencyPrecedesNumber(this CultureInfo ci)
        {
            //if the pattern is even numbered, the currency symbol precedes the number, if odd it follows
            return ci.NumberFormat.CurrencyPositivePattern % 2 == 0 ? true : false;
        }
    }
}
