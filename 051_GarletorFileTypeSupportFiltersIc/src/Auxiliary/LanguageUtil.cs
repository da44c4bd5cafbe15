using System;
using System.Collections.Generic;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Icml.Auxiliary
{
    /// <summary>
    /// Maps InDesign's language names ("English: USA", with its "$ID/" prefix removed) to .NET culture names: the
    /// table of the IDML filter (154, LanguageMappingDictionary.NeutralLanguages), mostly neutral cultures.
    /// </summary>
    internal static class LanguageUtil
    {
        private static readonly Dictionary<string, string> IcmlLanguages = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"Bulgarian", "bg"},
            {"Catalan", "ca"},
            {"Croatian", "hr"},
            {"Czech", "cs"},
            {"Danish", "da"},
            {"de_DE_2006", "de"},
            {"de_CH_2006", "de"},
            {"Dutch", "nl"},
            {"English: USA", "en"},
            {"English: USA Medical", "en"},
            {"English: USA Legal", "en"},
            {"English: UK", "en"},
            {"English: Canadian", "en"},
            {"Estonian", "et"},
            {"Finnish", "fi"},
            {"French", "fr"},
            {"French: Canadian", "fr"},
            {"German: Traditional", "de"},
            {"German: Reformed", "de"},
            {"German: Swiss", "de"},
            {"Greek", "el"},
            {"Hungarian", "hu"},
            {"Italian", "it"},
            {"Latvian", "lv"},
            {"Lithuanian", "lt"},
            {"nl_NL_2005", "nl"},
            {"Norwegian: Bokmal", "nb"},
            {"Norwegian: Nynorsk", "nn-NO"},
            {"Polish", "pl"},
            {"Portuguese", "pt"},
            {"Portuguese: Brazilian", "pt"},
            {"Romanian", "ro"},
            {"Russian", "ru"},
            {"Slovak", "sk"},
            {"Slovenian", "sl"},
            {"Spanish: Castilian", "es"},
            {"Swedish", "sv"},
            {"Turkish", "tr"},
            {"Ukrainian", "uk"},
            {"Korean", "ko-KR"},
            {"Chinese: Simplified", "zh-CN"},
            {"Chinese: Traditional", "zh-CHT"},
            {"Japanese", "ja"},
            {"Arabic", "ar"},
            {"Farsi", "fa"},
            {"Hebrew", "he"},
        };

        /// <summary>
        /// The culture name of an InDesign language; a value that is a culture name already is given back; null for
        /// any other (such as "[No Language]").
        /// </summary>
        public static string IcmlToNet(string icmlLanguage)
        {
            if (string.IsNullOrEmpty(icmlLanguage))
            {
                return null;
            }

            string name;
            if (IcmlLanguages.TryGetValue(icmlLanguage, out name))
            {
                return name;
            }

            try
            {
                return icmlLanguage.IndexOf('-') > 0 ? CultureInfo.GetCultureInfo(icmlLanguage).Name : null;
            }
            catch (CultureNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// The culture name names the language, whatever the region (by three-letter ISO code, as the IDML filter
        /// compares them).
        /// </summary>
        public static bool IsEqualLanguages(string cultureName, CultureInfo language)
        {
            if (string.IsNullOrEmpty(cultureName) || language == null)
            {
                return false;
            }

            try
            {
                return CultureInfo.GetCultureInfo(cultureName).ThreeLetterISOLanguageName == language.ThreeLetterISOLanguageName;
            }
            catch (CultureNotFoundException)
            {
                return false;
            }
        }
    }
}
