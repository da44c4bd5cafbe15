/*
 * Translates language identifiers between culture names and the language names stored in a tag's
 * plng attribute. It does this through three fixed tables: culture name to language name, language
 * name back to a culture code, and a few encoded reform names to readable labels. NetToInx and
 * InxToNet are not inverses: "en-GB" and "en-AU" both become "English: UK", which comes back only
 * as "en". UpdateLangAttribute uses InxToNet with a StyleManager's source and target settings to
 * swap a tag's source language for the target language.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Common;

namespace Garletor.FileTypeSupport.Filters.Inx.Formatting
{
    /// <summary>
    /// Maps between NET cultures and InX's internal language names.
    /// </summary>
    public static class LanguageManager
    {
        /// <summary>
        /// Prefix written before a language name inside a plng value; UpdateLangAttribute searches
        /// for it and also writes it whenever the target has a real language.
        /// </summary>
        private static readonly string prefix = "k_";
        /// <summary>
        /// Marker that NetToInx returns for any non-empty culture name it has no entry for.
        /// UpdateLangAttribute compares source and target settings against it to tell a set
        /// language from an unset one.
        /// </summary>
        private static readonly string inxNoLang = "[No Language]";

        // Static initialization of language dictionaries - to convert InX languages to/from ISO codes.
        // See http://msdn2.microsoft.com/en-gb/library/ms533052.aspx for ISO codes.
        // From \Program Files\Adobe\Adobe InDesign CS2\Configuration\Resources\Languages\en_US\Languages.txt:
        static private Dictionary<string, string> netToInxLang = new Dictionary<string, string>()
            {
                {"bg", "Bulgarian"},
                {"bg-BG", "Bulgarian"},
                {"ca", "Catalan"},
                {"ca-ES", "Catalan"},
                {"hr", "Croatian"},
                {"hr-HR", "Croatian"},
                {"cs", "Czech"},
                {"cs-CZ", "Czech"},
                {"da", "Danish"},
                {"da-DK", "Danish"},

                {"nl", "Dutch"},
                {"nl-BE", "Dutch"},
                
                {"nl-NL", "nl~sep~NL~sep~2005"}, // The right transformation

                {"en", "English: UK"},
                {"en-AU", "English: UK"},
                {"en-BZ", "English: UK"},
                {"en-CA", "English: Canadian"},
                {"en-029", "English: UK"},
                {"en-IE", "English: UK"},
                {"en-JM", "English: UK"},
                {"en-NZ", "English: UK"},
                {"en-PH", "English: UK"},
                {"en-ZA", "English: UK"},
                {"en-TT", "English: UK"},
                {"en-GB", "English: UK"},
                {"en-US", "English: USA"},
                {"en-ZW", "English: UK"},

                {"et", "Estonian"},
                {"et-EE", "Estonian"},
                {"fi", "Finnish"},
                {"fi-FI", "Finnish"},
                {"fr", "French"},
                {"fr-BE", "French"},
                {"fr-CA", "French: Canadian"},
                {"fr-FR", "French"},
                {"fr-LU", "French"},
                {"fr-MC", "French"},
                {"fr-CH", "French"},
                {"el", "Greek"},
                {"el-GR", "Greek"},
                
                {"de", "German: Traditional"},
                {"de-AT", "German: Traditional"},
                
                {"de-DE", "de~sep~DE~sep~2006"},

                {"de-LI", "German: Traditional"},
                {"de-LU", "German: Traditional"},
                
                {"de-CH", "de~sep~CH~sep~2006"},

                {"hu", "Hungarian"},
                {"hu-HU", "Hungarian"},
                {"it", "Italian"},
                {"it-IT", "Italian"},
                {"it-CH", "Italian"},
                {"lv", "Latvian"},
                {"lv-LV", "Latvian"},
                {"lt", "Lithuanian"},
                {"lt-LT", "Lithuanian"},
                {"no", "Norwegian: Bokmal"},
                {"nb-NO", "Norwegian: Bokmal"},
                {"nn-NO", "Norwegian: Nynorsk"},
                
                {"pl", "Polish"},
                {"pl-PL", "Polish"},
                {"pt", "Portuguese"},
                {"pt-BR", "Portuguese: Brazilian"},
                {"pt-PT", "Portuguese"},
                {"ro", "Romanian"},
                {"ro-RO", "Romanian"},
                {"ru", "Russian"},
                {"ru-RU", "Russian"},
                {"sk", "Slovak"},
                {"sk-SK", "Slovak"},
                {"sl", "Slovenian"},
                {"sl-SI", "Slovenian"},
                {"es", "Spanish: Castilian"},
                {"es-AR", "Spanish: Castilian"},
                {"es-BO", "Spanish: Castilian"},
                {"es-CL", "Spanish: Castilian"},
                {"es-CO", "Spanish: Castilian"},
                {"es-CR", "Spanish: Castilian"},
                {"es-DO", "Spanish: Castilian"},
                {"es-EC", "Spanish: Castilian"},
                {"es-SV", "Spanish: Castilian"},
                {"es-GT", "Spanish: Castilian"},
                {"es-HN", "Spanish: Castilian"},
                {"es-MX", "Spanish: Castilian"},
                {"es-NI", "Spanish: Castilian"},
                {"es-PA", "Spanish: Castilian"},
                {"es-PY", "Spanish: Castilian"},
                {"es-PE", "Spanish: Castilian"},
                {"es-PR", "Spanish: Castilian"},
                {"es-ES", "Spanish: Castilian"},
                {"es-UY", "Spanish: Castilian"},
                {"es-VE", "Spanish: Castilian"},
                {"gl", "Spanish: Castilian"},
                {"gl-ES", "Spanish: Castilian"},
                
                {"sv", "Swedish"},
                {"sv-FI", "Swedish"},
                {"sv-SE", "Swedish"},
                
                {"tr", "Turkish"},
                {"tr-TR", "Turkish"},
                {"uk", "Ukrainian"},
                {"uk-UA", "Ukrainian"},

                {"ko", "Korean"},
                {"ko-KR", "Korean"},
                
                {"zh-CN", "Chinese: Simplified"},

                {"zh-Hant", "Chinese: Traditional"},
                {"zh-HK", "Chinese: Traditional"},
                {"zh-MO", "Chinese: Traditional"},
                {"zh-TW", "Chinese: Traditional"},
                
                {"ja", "Japanese"},
                {"ja-JP", "Japanese"},

                {"ar", "Arabic"},
                {"ar-DZ", "Arabic"},
                {"ar-BH", "Arabic"},
                {"ar-EG", "Arabic"},
                {"ar-IQ", "Arabic"},
                {"ar-JO", "Arabic"},
                {"ar-KW", "Arabic"},
                {"ar-LB", "Arabic"},
                {"ar-LY", "Arabic"},
                {"ar-MA", "Arabic"},
                {"ar-OM", "Arabic"},
                {"ar-QA", "Arabic"},
                {"ar-SA", "Arabic"},
                {"ar-SY", "Arabic"},
                {"ar-TN", "Arabic"},
                {"ar-AE", "Arabic"},
                {"ar-YE", "Arabic"},

                {"fa", "Farsi"},
                {"fa-IR", "Farsi"},

                {"he", "Hebrew"},
                {"he-IL", "Hebrew"},
            };

        /// <summary>
        /// Maps language names back to culture codes, many to one, so the region is lost. "English:
        /// UK" and "English: USA" both give "en". Most results are neutral two-letter codes, but
        /// "ko-KR", "zh-CN" and "zh-CHT" carry more. Some names that NetToInx never produces, such
        /// as "German: Reformed", are listed so that names read from a document still resolve.
        /// </summary>
        static private Dictionary<string, string> inxToNetLang = new Dictionary<string, string>()
            {                
                {"Bulgarian", "bg"},
                {"Catalan", "ca"},
                {"Croatian", "hr"},
                {"Czech", "cs"},
                {"Danish", "da"},

                {"de~sep~DE~sep~2006", "de"},

                {"de~sep~CH~sep~2006", "de"},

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

                {"nl~sep~NL~sep~2005", "nl"}, // The right transformation

                {"Norwegian: Bokmal", "nb"},
                {"Norwegian: Nynorsk", "nn"},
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
        /// Readable labels only for the three "~sep~" encoded names that NetToInx can produce.
        /// Every other name is shown as it is.
        /// </summary>
        static private Dictionary<string, string> inxToDisplayInxLang = new Dictionary<string, string>()
            {
                
                {"de~sep~DE~sep~2006", "German: 2006 Reform"},
                {"de~sep~CH~sep~2006", "German: Swiss 2006 Reform"},
                {"nl~sep~NL~sep~2005", "Dutch: 2005 Reform"}
            };
                
        /// <summary>
        /// Exact, case-sensitive key lookup, so "EN-us" or a bare "nb" (only "nb-NO" is listed)
        /// gives the no-language marker rather than a match. For example, "en-US" gives "English:
        /// USA", and "en" gives "English: UK".
        /// </summary>
        public static string NetToInx(string netLanguage)
        {
            // Null or empty input gives null, not the no-language marker, so callers can tell "no
            // culture given" apart from "culture not supported".
            if(string.IsNullOrEmpty(netLanguage))
                return null;
            if (netToInxLang.ContainsKey(netLanguage))
                return netToInxLang[netLanguage];
            return inxNoLang;
        }

        public static string InxToNet(string inxLanguage)
        {
            // Lookup in the reverse table; the result is a culture code such as "de" for both
            // "German: Traditional" and "de~sep~DE~sep~2006".
            return Helper.TryGetValue(inxToNetLang, inxLanguage);
        }

        /// <summary>
        /// Returns a readable label for display. Names outside the three reform entries come back
        /// unchanged, so "French" stays "French".
        /// </summary>
        public static string InxToDisplay(string inxLanguage)
        {
            string displayLanguage;
            // Dictionary.TryGetValue throws ArgumentNullException for a null key, so callers must
            // pass a non-null name.
            if(inxToDisplayInxLang.TryGetValue(inxLanguage, out displayLanguage))
                return displayLanguage;
            return inxLanguage;
        }

        /// <summary>
        /// Swaps a tag's source language for the target language when the tag's plng value maps to
        /// the source culture's two-letter code. In every other case the tag text is returned
        /// unchanged.
        /// </summary>
        public static string UpdateLangAttribute(string tagContent, StyleManager styleManager)
        {
            // A source of "[No Language]" means there is no source language to match, so nothing
            // is rewritten.
            if (styleManager.SourceLanguageInx != inxNoLang)
            {
                string tagLanguage = StringHelper.AttributeValue(tagContent, "plng", true);
                // A tag with no plng value is left alone.
                if (!string.IsNullOrEmpty(tagLanguage))
                {
                    // The comparison is by two-letter language only, so "English: USA" and
                    // "English: UK" both match a source culture whose code is "en".
                    if (InxToNet(tagLanguage) == styleManager.SourceLanguage.TwoLetterISOLanguageName)
                    {
                        // A target without a language gets the "c_" prefix instead of "k_". For
                        // example, a target of "[No Language]" yields plng="c_[No Language].
                        string newTagPrefix = (styleManager.TargetLanguageInx == inxNoLang) ? "c_" : prefix;
                        // The search text is plng=" followed by "k_" and the value read from the
                        // tag, with no closing quote. With the value "English: USA" it is
                        // plng="k_English: USA.
                        string oldAttrName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}=\"{1}{2}", "plng", prefix, tagLanguage);
                        string newAttrName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}=\"{1}{2}", "plng", newTagPrefix, styleManager.TargetLanguageInx);
                        // string.Replace changes every occurrence and changes nothing if the
                        // search text is absent. For example, with target "German: Traditional"
                        // the tag's plng="k_English: USA becomes plng="k_German: Traditional.
                        return tagContent.Replace(oldAttrName, newAttrName);
                    }
                }
            }
            return tagContent;
        }

    }
}
