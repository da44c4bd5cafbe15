using System;
using System.Collections.Generic;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Icml.Auxiliary
{
    /// <summary>
    /// Maps InDesign's language names ("English: USA", with its "$ID/" prefix removed) to .NET culture names.
    /// </summary>
    internal static class LanguageUtil
    {
        private static readonly Dictionary<string, string> IcmlLanguages = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"English: USA", "en-US"},
            {"English: USA Legal", "en-US"},
            {"English: USA Medical", "en-US"},
            {"English: UK", "en-GB"},
            {"English: Canadian", "en-CA"},
            {"German: Traditional", "de-DE"},
            {"German: Reformed", "de-DE"},
            {"German: 2006 Reform", "de-DE"},
            {"German: Swiss", "de-CH"},
            {"German: Swiss 2006 Reform", "de-CH"},
            {"French", "fr-FR"},
            {"French: Canadian", "fr-CA"},
            {"Spanish: Castilian", "es-ES"},
            {"Italian", "it-IT"},
            {"Portuguese", "pt-PT"},
            {"Portuguese: Brazilian", "pt-BR"},
            {"Dutch", "nl-NL"},
            {"Dutch: 2005 Reform", "nl-NL"},
            {"Swedish", "sv-SE"},
            {"Danish", "da-DK"},
            {"Norwegian: Bokmal", "nb-NO"},
            {"Norwegian: Nynorsk", "nn-NO"},
            {"Finnish", "fi-FI"},
            {"Polish", "pl-PL"},
            {"Czech", "cs-CZ"},
            {"Slovak", "sk-SK"},
            {"Slovenian", "sl-SI"},
            {"Hungarian", "hu-HU"},
            {"Romanian", "ro-RO"},
            {"Bulgarian", "bg-BG"},
            {"Croatian", "hr-HR"},
            {"Estonian", "et-EE"},
            {"Latvian", "lv-LV"},
            {"Lithuanian", "lt-LT"},
            {"Greek", "el-GR"},
            {"Russian", "ru-RU"},
            {"Ukrainian", "uk-UA"},
            {"Turkish", "tr-TR"},
            {"Catalan", "ca-ES"},
            {"Japanese", "ja-JP"},
            {"Korean", "ko-KR"},
            {"Chinese: Simplified", "zh-CN"},
            {"Chinese: Traditional", "zh-TW"},
            {"Arabic", "ar-SA"},
            {"Hebrew", "he-IL"},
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
        /// The culture name names the language.
        /// </summary>
        public static bool IsEqualLanguages(string cultureName, CultureInfo language)
        {
            return !string.IsNullOrEmpty(cultureName) && language != null &&
                   string.Equals(cultureName, language.Name, StringComparison.OrdinalIgnoreCase);
        }
    }
}
