using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture
{
    /// <summary>
    /// Sorts languages into the three kinds Office formats fonts and text direction for: Latin,
    /// East Asian and right-to-left (bidirectional).
    /// </summary>
    internal static class LanguageCulture
    {
        private static readonly IList<string> EastAsianLanguages = new List<string>
        {
            // Japanese
            "ja",
            // Korean
            "ko",
            // Chinese
            "zh"
        };

        public static LanguageType GetLanguageType(Language language)
        {
            if (IsEastAsianLanguage(language))
            {
                return LanguageType.EastAsian;
            }

            return IsBidiLanguage(language) ? LanguageType.Bidi : LanguageType.Latin;
        }

        public static bool IsEastAsianLanguage(Language language)
        {
            return IsValid(language) &&
                   EastAsianLanguages.Any(code => code.Equals(language.CultureInfo.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsBidiLanguage(Language language)
        {
            return IsValid(language) && language.CultureInfo.TextInfo.IsRightToLeft;
        }

        public static bool IsValid(Language language)
        {
            return language != null && language.CultureInfo != null;
        }

        public static bool IsLanguageOfType(Language language, LanguageType type)
        {
            return GetLanguageType(language) == type;
        }

        public static bool LanguagesHaveTheSameType(Language sourceLanguage, Language targetLanguage)
        {
            return GetLanguageType(sourceLanguage) == GetLanguageType(targetLanguage);
        }
    }
}
