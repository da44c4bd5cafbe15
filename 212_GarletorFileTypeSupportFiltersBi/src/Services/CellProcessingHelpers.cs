/*
 * Decides whether cell text reads as a number by parsing it as a float in the invariant culture,
 * but rejects any text that starts with a plus sign.
 */
using System;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    public static class CellProcessingHelpers
    {
        public static bool IsNumberContent(string targetContent)
        {
            if (targetContent.StartsWith("+", StringComparison.Ordinal))
            {
                return false;
            }

            // NumberStyles.Float accepts surrounding whitespace, a leading minus, a decimal point
            // and an exponent, so "-1.5e3" passes but "1,000" does not.
            return double.TryParse(
                targetContent,
                NumberStyles.Float,
                CultureInfo.InvariantCulture,
                out _);
        }
    }
}
