/*
 * Holds two fixed lookup tables between culture names and the language names that
 * LanguageMappingUtil reads from and writes into IDML applied-language strings. Languages goes
 * from a culture name to a language name, as in "fr-CA" to "French: Canadian". NeutralLanguages
 * goes from a language name back to a culture code, as in "French: Canadian" to "fr". The two
 * tables are not inverses, because many cultures share one name and the reverse table gives a
 * single code for each name. Both tables are built once by static initializers, and every caller
 * gets the same instances.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
    /// <summary>
    /// The class is static and internal, so each table exists once per process and can only be
    /// reached from this assembly. It has no add or remove methods, so callers work on the
    /// dictionaries directly.
    /// </summary>
    internal static class LanguageMappingDictionary
    {
        /// <summary>
        /// The keys are culture names compared with the default ordinal, case-sensitive comparer,
        /// so a lookup needs the exact spelling, such as "en-US" or "zh-Hant". GetLanguageOrDefault
        /// passes CultureInfo.Name, which has that form. Both neutral codes ("fr") and specific
        /// ones ("fr-FR") are listed. Every English region except "en-US" and "en-CA" gives
        /// "English: UK", and "gl" and "gl-ES" give "Spanish: Castilian". "nl-NL", "de-DE" and
        /// "de-CH" give underscore names, so "nl-BE" yields "Dutch" while "nl-NL" yields
        /// "nl_NL_2005". A culture that is not listed, such as "zh-SG", makes GetLanguageOrDefault
        /// return NoLanguage.
        /// </summary>
        private static readonly Dictionary<string, string> _languagesMappings = new Dictionary<string, string>
                                                                                    {
                                                                                        { "bg", "Bulgarian" },
                                                                                        { "bg-BG", "Bulgarian" },
                                                                                        { "ca", "Catalan" },
                                                                                        { "ca-ES", "Catalan" },
                                                                                        { "hr", "Croatian" },
                                                                                        { "hr-HR", "Croatian" },
                                                                                        { "cs", "Czech" },
                                                                                        { "cs-CZ", "Czech" },
                                                                                        { "da", "Danish" },
                                                                                        { "da-DK", "Danish" },
                                                                                        { "nl", "Dutch" },
                                                                                        { "nl-BE", "Dutch" },
                                                                                        { "nl-NL", "nl_NL_2005" },
                                                                                        { "en", "English: UK" },
                                                                                        { "en-AU", "English: UK" },
                                                                                        { "en-BZ", "English: UK" },
                                                                                        { "en-CA", "English: Canadian" },
                                                                                        { "en-029", "English: UK" },
                                                                                        { "en-IE", "English: UK" },
                                                                                        { "en-JM", "English: UK" },
                                                                                        { "en-NZ", "English: UK" },
                                                                                        { "en-PH", "English: UK" },
                                                                                        { "en-ZA", "English: UK" },
                                                                                        { "en-TT", "English: UK" },
                                                                                        { "en-GB", "English: UK" },
                                                                                        { "en-US", "English: USA" },
                                                                                        { "en-ZW", "English: UK" },
                                                                                        { "et", "Estonian" },
                                                                                        { "et-EE", "Estonian" },
                                                                                        { "fi", "Finnish" },
                                                                                        { "fi-FI", "Finnish" },
                                                                                        { "fr", "French" },
                                                                                        { "fr-BE", "French" },
                                                                                        { "fr-CA", "French: Canadian" },
                                                                                        { "fr-FR", "French" },
                                                                                        { "fr-LU", "French" },
                                                                                        { "fr-MC", "French" },
                                                                                        { "fr-CH", "French" },
                                                                                        { "el", "Greek" },
                                                                                        { "el-GR", "Greek" },
                                                                                        { "de", "German: Traditional" },
                                                                                        { "de-AT", "German: Traditional" },
                                                                                        { "de-DE", "de_DE_2006" },
                                                                                        { "de-LI", "German: Traditional" },
                                                                                        { "de-LU", "German: Traditional" },
                                                                                        { "de-CH", "de_CH_2006" },
                                                                                        { "hu", "Hungarian" },
                                                                                        { "hu-HU", "Hungarian" },
                                                                                        { "it", "Italian" },
                                                                                        { "it-IT", "Italian" },
                                                                                        { "it-CH", "Italian" },
                                                                                        { "lv", "Latvian" },
                                                                                        { "lv-LV", "Latvian" },
                                                                                        { "lt", "Lithuanian" },
                                                                                        { "lt-LT", "Lithuanian" },
                                                                                        { "no", "Norwegian: Bokmal" },
                                                                                        { "nb-NO", "Norwegian: Bokmal" },
                                                                                        { "nn-NO", "Norwegian: Nynorsk" },
                                                                                        { "pl", "Polish" },
                                                                                        { "pl-PL", "Polish" },
                                                                                        { "pt", "Portuguese" },
                                                                                        { "pt-BR", "Portuguese: Brazilian" },
                                                                                        { "pt-PT", "Portuguese" },
                                                                                        { "ro", "Romanian" },
                                                                                        { "ro-RO", "Romanian" },
                                                                                        { "ru", "Russian" },
                                                                                        { "ru-RU", "Russian" },
                                                                                        { "sk", "Slovak" },
                                                                                        { "sk-SK", "Slovak" },
                                                                                        { "sl", "Slovenian" },
                                                                                        { "sl-SI", "Slovenian" },
                                                                                        { "es", "Spanish: Castilian" },
                                                                                        { "es-AR", "Spanish: Castilian" },
                                                                                        { "es-BO", "Spanish: Castilian" },
                                                                                        { "es-CL", "Spanish: Castilian" },
                                                                                        { "es-CO", "Spanish: Castilian" },
                                                                                        { "es-CR", "Spanish: Castilian" },
                                                                                        { "es-DO", "Spanish: Castilian" },
                                                                                        { "es-EC", "Spanish: Castilian" },
                                                                                        { "es-SV", "Spanish: Castilian" },
                                                                                        { "es-GT", "Spanish: Castilian" },
                                                                                        { "es-HN", "Spanish: Castilian" },
                                                                                        { "es-MX", "Spanish: Castilian" },
                                                                                        { "es-NI", "Spanish: Castilian" },
                                                                                        { "es-PA", "Spanish: Castilian" },
                                                                                        { "es-PY", "Spanish: Castilian" },
                                                                                        { "es-PE", "Spanish: Castilian" },
                                                                                        { "es-PR", "Spanish: Castilian" },
                                                                                        { "es-ES", "Spanish: Castilian" },
                                                                                        { "es-UY", "Spanish: Castilian" },
                                                                                        { "es-VE", "Spanish: Castilian" },
                                                                                        { "gl", "Spanish: Castilian" },
                                                                                        { "gl-ES", "Spanish: Castilian" },
                                                                                        { "sv", "Swedish" },
                                                                                        { "sv-FI", "Swedish" },
                                                                                        { "sv-SE", "Swedish" },
                                                                                        { "tr", "Turkish" },
                                                                                        { "tr-TR", "Turkish" },
                                                                                        { "uk", "Ukrainian" },
                                                                                        { "uk-UA", "Ukrainian" },
                                                                                        { "ko", "Korean" },
                                                                                        { "ko-KR", "Korean" },
                                                                                        { "zh-CN", "Chinese: Simplified" },
                                                                                        { "ja", "Japanese" },
                                                                                        { "ja-JP", "Japanese" },
                                                                                        { "zh-Hant", "Chinese: Traditional" },
                                                                                        { "zh-HK", "Chinese: Traditional" },
                                                                                        { "zh-MO", "Chinese: Traditional" },
                                                                                        { "zh-TW", "Chinese: Traditional" },
                                                                                        { "ar", "Arabic" },
                                                                                        { "ar-DZ", "Arabic" },
                                                                                        { "ar-BH", "Arabic" },
                                                                                        { "ar-EG", "Arabic" },
                                                                                        { "ar-IQ", "Arabic" },
                                                                                        { "ar-JO", "Arabic" },
                                                                                        { "ar-KW", "Arabic" },
                                                                                        { "ar-LB", "Arabic" },
                                                                                        { "ar-LY", "Arabic" },
                                                                                        { "ar-MA", "Arabic" },
                                                                                        { "ar-OM", "Arabic" },
                                                                                        { "ar-QA", "Arabic" },
                                                                                        { "ar-SA", "Arabic" },
                                                                                        { "ar-SY", "Arabic" },
                                                                                        { "ar-TN", "Arabic" },
                                                                                        { "ar-AE", "Arabic" },
                                                                                        { "ar-YE", "Arabic" },
                                                                                        { "fa", "Farsi" },
                                                                                        { "fa-IR", "Farsi" },
                                                                                        { "he", "Hebrew" },
                                                                                        { "he-IL", "Hebrew" }
                                                                                    };

        /// <summary>
        /// Maps a language name to the culture code that GetCultureFromAppliedLanguage turns into a
        /// CultureInfo. Its keys are matched against the text after the first "/", so "$ID/English:
        /// UK" gives "en". Most values are two-letter codes, but some are region-specific, such as
        /// "Korean" to "ko-KR", "Norwegian: Nynorsk" to "nn-NO" and "Chinese: Simplified" to
        /// "zh-CN". Every value of Languages is a key here. Some keys, such as "English: USA
        /// Medical" and "German: Reformed", are never produced by Languages. Each key may appear
        /// only once, because a duplicate makes the initializer's Add throw when the class is first
        /// used.
        /// </summary>
        private static readonly Dictionary<string, string> _defaultLanguages = new Dictionary<string, string>
                                                                                    {
                                                                                        { "Bulgarian", "bg" },
                                                                                        { "Catalan", "ca" },
                                                                                        { "Croatian", "hr" },
                                                                                        { "Czech", "cs" },
                                                                                        { "Danish", "da" },
                                                                                        { "de_DE_2006", "de" },
                                                                                        { "de_CH_2006", "de" },
                                                                                        { "Dutch", "nl" },
                                                                                        { "English: USA", "en" },
                                                                                        { "English: USA Medical", "en" },
                                                                                        { "English: USA Legal", "en" },
                                                                                        { "English: UK", "en" },
                                                                                        { "English: Canadian", "en" },
                                                                                        { "Estonian", "et" },
                                                                                        { "Finnish", "fi" },
                                                                                        { "French", "fr" },
                                                                                        { "French: Canadian", "fr" },
                                                                                        { "German: Traditional", "de" },
                                                                                        { "German: Reformed", "de" },
                                                                                        { "German: Swiss", "de" },
                                                                                        { "Greek", "el" },
                                                                                        { "Hungarian", "hu" },
                                                                                        { "Italian", "it" },
                                                                                        { "Latvian", "lv" },
                                                                                        { "Lithuanian", "lt" },
                                                                                        { "nl_NL_2005", "nl" },
                                                                                        { "Norwegian: Bokmal", "nb" },
                                                                                        { "Norwegian: Nynorsk", "nn-NO" },
                                                                                        { "Polish", "pl" },
                                                                                        { "Portuguese", "pt" },
                                                                                        { "Portuguese: Brazilian", "pt" },
                                                                                        { "Romanian", "ro" },
                                                                                        { "Russian", "ru" },
                                                                                        { "Slovak", "sk" },
                                                                                        { "Slovenian", "sl" },
                                                                                        { "Spanish: Castilian", "es" },
                                                                                        { "Swedish", "sv" },
                                                                                        { "Turkish", "tr" },
                                                                                        { "Ukrainian", "uk" },
                                                                                        { "Korean", "ko-KR" },
                                                                                        { "Chinese: Simplified", "zh-CN" },
                                                                                        { "Chinese: Traditional", "zh-CHT" },
                                                                                        { "Japanese", "ja" },
                                                                                        { "Arabic", "ar" },
                                                                                        { "Farsi", "fa" },
                                                                                        { "Hebrew", "he" }
                                                                                    };

        /// <summary>
        /// Maps culture names to the language names used in IDML
        /// </summary>
        public static Dictionary<string, string> Languages
        {
            // Returns the static instance itself, not a copy, so any change made through it is
            // seen by every later lookup in the process.
            get { return _languagesMappings; }
        }

        /// <summary>
        /// Exposes the reverse table. LanguageMappingUtil reads it to resolve the name part of an
        /// applied-language string into a culture.
        /// </summary>
        public static Dictionary<string, string> NeutralLanguages
        {
            get { return _defaultLanguages; }
        }
    }
}
