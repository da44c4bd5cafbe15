/*
 * Formats an integer as short text, rounding large values down and adding a k+ or M+ suffix.
 */
using System;

namespace Garletor.AppStoreIntegration.Extensions
{
    ///<inheritdoc/>
    public static class IntegerExtensions
    {
        ///<inheritdoc/>
        public static string FormatCompactNumber(this int number)
        {
            var x = Convert.ToDouble(number);
            // Examples: 9999 gives "9999", 12345 gives "12k+", and 15000000 gives "15M+".
            var result = x < 10000 ? x.ToString(): x < 1000000? Math.Floor(x / 1000).ToString("0,0") + "k+" : Math.Floor(x / 1000000).ToString("0,0")+"M+";
            return result;
        }
    }
}
