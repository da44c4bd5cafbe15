/*
 * Classifies a language by its CultureInfo as East Asian, right-to-left or Latin. IsLatinLanguage
 * first checks for null, support and a culture, then GetLanguageType tests East Asian before
 * right-to-left, so any remaining language counts as Latin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLanguage = Garletor.Core.Globalization.Language;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser.Culture
{
    internal static class LanguageCulture
    {
        /// <summary>
        /// Matched against TwoLetterISOLanguageName ignoring case, so zh-Hans and zh-Hant both
        /// match zh.
        /// </summary>
        private static readonly IList<string> EastAsianLanguages = new List<string>
        {
            "ja",
            "ko",
            "zh"
        };

        /// <summary>
        /// Expects a non-null language; unsupported ones and those without a culture give false.
        /// </summary>
        public static bool IsEastAsianLanguage(CommonLanguage language)
        {
            if (!language.IsSupported)
            {
                return false;
            }

            return language.CultureInfo != null && EastAsianLanguages.Any(l =>
                       l.Equals(language.CultureInfo.TwoLetterISOLanguageName,
                           StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Complex script here means only a right-to-left writing direction, as in Arabic or
        /// Hebrew.
        /// </summary>
        public static bool IsComplexSciptLanguage(CommonLanguage language)
        {
            if (!language.IsSupported)
            {
                return false;
            }

            return language.CultureInfo != null &&
                   language.CultureInfo.TextInfo.IsRightToLeft;
        }

        public static bool IsLatinLanguage(CommonLanguage language)
        {
            return IsValid(language) && GetLanguageType(language) == LanguageType.Latin;
        }

        private static bool IsValid(CommonLanguage language)
        {
            return language != null &&
                   language.IsSupported &&
                   language.CultureInfo != null;
        }

        /// <summary>
        /// For ja-JP this returns EastAsian, for ar-SA ComplexScript, and for fr-FR Latin.
        /// </summary>
        private static LanguageType GetLanguageType(CommonLanguage language)
        {
            if (IsEastAsianLanguage(language))
            {
                return LanguageType.EastAsian;
            }

            if (!IsComplexSciptLanguage(language))
            {
                return LanguageType.Latin;
            }

            return LanguageType.ComplexScript;
        }
    }
}
