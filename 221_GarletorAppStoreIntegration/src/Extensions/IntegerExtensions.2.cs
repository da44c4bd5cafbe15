/*
 * Formats counts compactly: plain below 10000, whole thousands plus "k+" below a million,
 * otherwise whole millions plus "M+". For example, 12345 gives "12k+".
 */
using System;

namespace Garletor.AppStoreIntegration.Extensions
{
    public static class IntegerExtensions
    {
        public static string FormatCompactNumber(this int number)
        {
            double doubleNumber = Convert.ToDouble(number);
            return doubleNumber switch
            {
                < 10000 => doubleNumber.ToString(),
                < 1000000 => Math.Floor(doubleNumber / 1000).ToString("0,0") + "k+",
                _ => Math.Floor(doubleNumber / 1000000).ToString("#,0") + "M+"
            };
        }
    }
}
