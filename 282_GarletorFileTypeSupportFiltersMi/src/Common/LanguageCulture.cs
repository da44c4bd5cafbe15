/*
 * Classifies a Language as East Asian, right-to-left (Bidi) or Latin, based on its CultureInfo.
 * GetLanguageType holds the decision, and the comparison helpers build on it.
 */
using Garletor.Core.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture
{
    internal static class LanguageCulture
    {
        /// <summary>
        /// Represents the language codes of East Asian languages: Japanese, Korean and Chinese.
        /// </summary>
        private static readonly IList<string> EastAsianLanguages = new List<string> { "ja", "ko", "zh" };

        #region Private Methods

        /// <summary>
        /// East Asian is tested before Bidi, so it wins if both would hold. A language with no
        /// CultureInfo fails both tests and is reported as Latin. The language itself must not be
        /// null.
        /// </summary>
        public static LanguageType GetLanguageType(Language language)
        {
            if (IsEastAsianLanguage(language))
            {
                return LanguageType.EastAsian;
            }

            if (IsBidiLanguage(language))
            {
                return LanguageType.Bidi;
            }

            return LanguageType.Latin;
        }

        #endregion

        #region Public Methods

        public static bool IsEastAsianLanguage(Language language)
        {
            // Compares the two-letter ISO code with the list, ignoring case. For example, zh-TW
            // gives "zh" and returns true.
            return language.CultureInfo != null && EastAsianLanguages.Any(l => l.Equals(language.CultureInfo.TwoLetterISOLanguageName, System.StringComparison.InvariantCultureIgnoreCase));
        }

        public static bool IsBidiLanguage(Language language)
        {
            return language.CultureInfo != null && language.CultureInfo.TextInfo.IsRightToLeft;
        }

        public static bool IsLatinLanguage(Language language)
        {
            // IsValid runs first, so a language with no CultureInfo, which GetLanguageType would
            // class as Latin, returns false here.
            return IsValid(language) && GetLanguageType(language) == LanguageType.Latin;
        }

        public static bool IsValid(Language language)
        {
            return language != null && language.CultureInfo != null;
        }

        public static bool IsLanguageOfType(Language language, LanguageType type)
        {
            return GetLanguageType(language) == type;
        }

        /// <summary>
        /// Two languages without a CultureInfo both classify as Latin and so count as the same
        /// type.
        /// </summary>
        public static bool LanguagesHaveTheSameType(Language sourceLanguage, Language targetLanguage)
        {
            LanguageType sourceLanguageType = GetLanguageType(sourceLanguage);
            LanguageType targetLanguageType = GetLanguageType(targetLanguage);

            return sourceLanguageType == targetLanguageType;
        }

        #endregion
    }
}
