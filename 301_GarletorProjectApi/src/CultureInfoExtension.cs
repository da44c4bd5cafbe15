/*
 * Maps a culture's positive currency pattern to a prefix or suffix symbol position.
 */
using System.Globalization;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.ProjectApi
{
    public static class CultureInfoExtension
    {
        public static CurrencySymbolPosition GetCurrencySymbolPosition(this CultureInfo culture)
        {
            // Odd patterns (1 "n$" and 3 "n $") put the symbol after the number; even ones (0 "$n"
            // and 2 "$ n") put it before.
            if (culture.NumberFormat.CurrencyPositivePattern%2 != 0)
            {
                return CurrencySymbolPosition.Suffix;
            } 
            
            return CurrencySymbolPosition.Prefix;
        }
    }
}
