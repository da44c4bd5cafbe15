/*
 * Supplies a replacement font name for one language code: "ML", matched case-insensitively, maps
 * to "Kartika", and any other, null or empty code yields null.
 */
using System;

namespace Garletor.TranslationStudio.Terminology.HitList;

internal class FallbackFonts
{
    private const string Language_ML = "ML";
    private const string FallbackFont_ML = "Kartika";


    public string GetFallbackFontName(string language)
    {
        if (string.IsNullOrEmpty(language) || 
            !language.Equals(Language_ML, StringComparison.InvariantCultureIgnoreCase))
        {
            return null;
        }

        return FallbackFont_ML;
    }
}
