using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.BeGlobalCommunity
{
    internal static class Utilities
    {
        /// <summary>
        /// GARLETOR VAMP map of list of languages and there corresponding cultures
        /// format: a list of alternate pairs of language abbreviation and culture name
        /// where culture is null if we don't currently know the mapping
        /// </summary>
        private static readonly string[] languages = new string[]
        {
            // Normal languages (ref: VAMP doc)
            "ara", "ar",
            "ben", "bn",
            "bul", "bg",
            "chi", "zh-CN",
            "cht", "zh-TW",
            "chn", "zh",
            "cze", "cs",
            "dan", "da",
            "dut", "nl",
            "eng", "en",
            "ena", "en-US",
            "ene", "en-GB",
            "est", "et",
            "fad", "prs-AF",
            "fin", "fi",
            "fra", "fr",
            "frc", "fr-CA",
            "frf", "fr-FR",
            "ger", "de",
            "gre", "el",
            "hau", "ha",
            "heb", "he",
            "hin", "hi",
            "hun", "hu",
            "ind", "id",
            "ita", "it",
            "jpn", "ja",
            "kor", "ko",
            "lav", "lv",
            "lit", "lt",
            "mlt", "mt",
            "nor", "no",
            "pus", "ps",
            "per", "fa",
            "pol", "pl",
            "por", "pt",
            "ptb", "pt-BR",
            "ptp", "pt-PT",
            "rum", "ro",
            "rus", "ru",
            "srp", "sr",
            "src", "sr",
            "srl", "sr",
            "slo", "sk",
            "slv", "sl",
            "spa", "es",
            "esm", "es-MX",
            "ess", "es-ES",
            "swe", "sv",
            "tha", "th",
            "tur", "tr",
            "urd", "ur",
            
            //extra languages
            "afr", "af",
            "alb", "sq",
            "amh", "am",
            "arm", "hy",
            "asm", "as",
            "aze", "az",
            "bak", "ba",
            "baq", "eu",
            "bel", "be",
            "bos", "bs",
            "bre", "br",
            "cat", "ca",
            "cos", "co",
            "div", "dv",
            "fao", "fo",
            "fry", "fy",
            "geo", "ka",
            "gla", "gd",
            "gle", "ga",
            "glg", "gl",
            "guj", "gu",
            "hrv", "hr",
            "ibo", "ig",
            "ice", "is",
            "iii", "ii",
            "iku", "iu",
            "kal", "kl",
            "kan", "kn",
            "kaz", "kk",
            "khm", "km",
            "kin", "rw",
            "kir", "ky",
            "lao", "lo",
            "ltz", "lb",
            "mac", "mk",
            "mal", "ml",
            "mri", "mi",
            "mar", "mr",
            "may", "ms",
            "mon", "mn",
            "nep", "ne",
            "nno", "nn",
            "nob", "nb",
            "oci", "oc",
            "ori", "or",
            "pan", "pa",
            "roh", "rm",
            "san", "sa",
            "sin", "si",
            "sme", "se",
            "swa", "sw",
            "tam", "ta",
            "tat", "tt",
            "tel", "te",
            "tgk", "tg",
            "tib", "bo",
            "tsn", "tn",
            "tuk", "tk",
            "uig", "ug",
            "ukr", "uk",
            "uzb", "uz",
            "vie", "vi",
            "wel", "cy",
            "wol", "wo",
            "xho", "xh",
            "yor", "yo",
            "zul", "zu"
        };

        // Map for languages which support region-neutral cultures only

        private static readonly string[] languagesWithNeutralCulture = new string[]
        {
            "bn-BD", "bn",
            "sr-Cyrl-BA", "sr",
            "sr-Cyrl-ME", "sr",
            "sr-Cyrl-RS", "sr",
            "sr-Cyrl-CS", "sr",
            "sr-Latn-BA", "sr",
            "sr-Latn-ME", "sr",
            "sr-Latn-RS", "sr",
            "sr-Latn-CS", "sr"
        };

        /// <summary>
        /// Field initializers run in textual order before the static constructor body, so both
        /// arrays above must stay declared before these lines and both maps exist by the time
        /// LoadSystemCultures adds to the first one.
        /// </summary>
        private static readonly Dictionary<string, CultureInfo> languageToCultureMap = LoadCulturesMap(languages);
        private static readonly Dictionary<string, CultureInfo> languageWithNeutralCultureMap = LoadCulturesMap(languagesWithNeutralCulture);

        /// <summary>
        /// Loads a neutral culture map of all the GARLETOR VAMP supported cultures.
        /// Note that if a system doesn't have a particular culture installed then it can't be properly 
        /// mapped, and won't be loaded into the system
        /// e.g. zh, zh-TW aren't installed by default in Windows 7, so those languages won't be supported by GARLETOR VAMP and won't be loaded
        /// </summary>
        static Utilities()
        {
            // Runs after the field initializers, so the hand-written table entries are already in
            // the map and always win over the system's three-letter codes.
            LoadSystemCultures();
        }

        /// <summary>
        /// Loads all the neutral cultures for the system into the krypto language map.
        /// </summary>
        private static void LoadSystemCultures()
        {
            // loop through all the neutral cultures and load the three letter iso code
            // into the neutral language, culture map
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
            // Only neutral cultures are enumerated, so a key added here maps to a language such as
            // "de" and never to a regional culture such as "de-AT".
            foreach (CultureInfo systemCulutre in cultures)
            {
                string threeLetterIso = systemCulutre.ThreeLetterISOLanguageName;
                // Skips cultures with no three-letter code and keys the table already holds.
                // Without the ContainsKey check, Add would throw inside the static constructor and
                // the whole class would become unusable.
                if (!string.IsNullOrEmpty(threeLetterIso) && !languageToCultureMap.ContainsKey(threeLetterIso))
                {
                    languageToCultureMap.Add(threeLetterIso, systemCulutre);
                }
            }
        }

        /// <summary>
        /// Reads the array as alternating pairs: even index is the key, the next index is the
        /// culture name. An odd-length array throws IndexOutOfRangeException on the last key. A key
        /// repeated in any letter case makes Add throw, because the map ignores case.
        /// </summary>
        private static Dictionary<string, CultureInfo> LoadCulturesMap(string[] languagesMapping)
        {
            // Keys are compared ordinal and case-insensitive, so "ENG", "eng" and "Eng" all find
            // the same entry.
            Dictionary<string, CultureInfo> map = new Dictionary<string, CultureInfo>(StringComparer.OrdinalIgnoreCase);

            for (int lang = 0; lang < languagesMapping.Length; lang += 2)
            {
                CultureInfo ci = null;
                string iso = languagesMapping[lang];
                string culture = languagesMapping[lang + 1];

                // A null culture name keeps the key in the map with a null value. Lookups then
                // succeed but yield null, and GetBeGlobalLanguageAbbreviation skips such entries.
                if (culture != null)
                    ci = culture.GetCultureInfo(true);

                map.Add(iso, ci);
            }

            return map;
        }


        /// <summary>
        /// Map Krypton culture info to GARLETOR VAMP language
        /// </summary>
        /// <param name="ci">The input Krypton language culture</param>
        /// <returns>The corresponding GARLETOR VAMP language abbreviation</returns>
        public static string GetBeGlobalLanguageAbbreviation(CultureInfo ci)
        {
            // A null culture is rejected here rather than failing later inside
            // GetRegionNeutralCulture.
            if (ci == null)
                throw new ArgumentNullException();

            // see if we can downgrade this from a specific culture to a neutral language culture
            // for example es-ES should be downgraded to es to be compatible with the GARLETOR VAMP language set
            CultureInfo regionNeutralCulture = GetRegionNeutralCulture(ci);
            // Replaces the input only when a neutral form exists, so for example sr-Latn-RS is
            // matched as "sr". Otherwise the culture is matched as given.
            if (regionNeutralCulture != null)
                ci = GetRegionNeutralCulture(ci);

            // Returns the key of the first compatible entry met while enumerating. Several keys
            // share one culture ("srp", "src" and "srl" all map to "sr"), so which of them is
            // returned depends on enumeration order, not on the table's intent.
            foreach (KeyValuePair<string, CultureInfo> entry in languageToCultureMap)
            {
                if (entry.Value != null)
                {
                    if (entry.Value.AreCompatible(ci))
                    {
                        return entry.Key;
                    }
                }
            }

            // Null means no mapped culture is compatible. Callers must handle it before building a
            // request.
            return null;
        }

        /// <summary>
        /// Gets the corresponding region-neutral CultureInfo for the provided CultureInfo
        /// if one is available
        /// e.g. es-ES will be mapped to es
        /// </summary>
        /// <param name="ci">The input CultureInfo</param>
        /// <returns>The corresponding neutral CultureInfo </returns>
        public static CultureInfo GetRegionNeutralCulture(CultureInfo ci)
        {
            // See if we have a direct match for input CI from the CultureInfo
            CultureInfo neutralCI = ci.GetRegionNeutralCulture();
            // The table is consulted only when the culture itself gives no neutral form. It covers
            // names like bn-BD or sr-Cyrl-ME, which map to "bn" and "sr".
            if (neutralCI == null || !neutralCI.IsNeutralCulture)
            {
                // Check if input CI is among the list of cultures with no neutral cultures exists.
                // If so use the defined neutral culture
                if (languageWithNeutralCultureMap.ContainsKey(ci.Name))
                {
                    // The lookup uses ci.Name with the case-insensitive map, so "sr-latn-rs" also
                    // resolves to "sr".
                    return languageWithNeutralCultureMap[ci.Name];
                }
            }
            else
            {
                return neutralCI;
            }

            // Null means no downgrade is known. Callers keep the original culture, as
            // CreateNeutralLanguagePair does with ??.
            return null;
        }

        /// <summary>
        /// Creates a new LanguagePair which is a downgraded (to region-neutral) copy of the input language pair
        /// e.g. if we have es-ZW as the source culture we will downgrade it to es
        /// e.g. if we have fr-FR as the target culture we will downgrade it to fr
        /// </summary>
        /// <param name="languagePair">The input language pair</param>
        /// <returns>A downgraded copy of the LanguagePair</returns>
        public static LanguagePair CreateNeutralLanguagePair(LanguagePair languagePair)
        {
            // Each side is downgraded on its own. A side with no neutral form keeps its original
            // culture, so the new pair can mix neutral and regional cultures.
            CultureInfo sourceNeutralCulture = GetRegionNeutralCulture(languagePair.SourceCulture);
            CultureInfo targetNeutralCultureInfo = GetRegionNeutralCulture(languagePair.TargetCulture);
            return new LanguagePair(sourceNeutralCulture ?? languagePair.SourceCulture, targetNeutralCultureInfo ?? languagePair.TargetCulture);
        }

        /// <summary>
        /// Gets the corresponding CultureInfo from the input GARLETOR VAMP language
        /// </summary>
        /// <param name="languageAbbreviation">The GARLETOR VAMP language abbreviation</param>
        /// <returns>The corresponding CultureInfo from the GARLETOR VAMP language abbreviation</returns>
        public static CultureInfo GetCultureInfoFromBeGlobalLanguageAbbreviation(string languageAbbreviation)
        {
            CultureInfo ci;

            // TryGetValue throws ArgumentNullException for a null abbreviation. The match ignores
            // case.
            if (languageToCultureMap.TryGetValue(languageAbbreviation, out ci))
            {
                // This can be null even when the key exists, if its table entry had no culture.
                return ci;
            }

            return null;
        }

        /// <summary>
        /// The numeric values are fixed explicitly, so values stored or sent as integers stay
        /// stable if members are reordered.
        /// </summary>
        public enum SourceType
        {
            HTML = 0,
            URL = 1,
            PLAIN = 2,
            PDF = 3,
            XLINE = 4,
            SPT = 5,
            ODF = 6,
            TMX = 7,
            XLF = 8,
            AUTO = 9
        }

        private static readonly string HTML = "text/html";
        private static readonly string PLAIN = "text/plain";
        private static readonly string PDF = "application/pdf";
        private static readonly string XLINE = "text/x-line";
        private static readonly string SPT = "text/x-spt";
        private static readonly string ODF = "application/x-odf";
        private static readonly string TMX = "text/x-tmx";
        private static readonly string XLF = "application/x-xliff";
        private static readonly string AUTO = "auto";

        public static string SourceTypeToMime(SourceType src)
        {
            // URL shares the HTML MIME type. Any value outside the enum, such as (SourceType)42,
            // falls to the default and is sent as text/plain.
            switch (src)
            {
                case SourceType.HTML:
                case SourceType.URL:
                    return HTML;
                case SourceType.PLAIN:
                    return PLAIN;
                case SourceType.PDF:
                    return PDF;
                case SourceType.XLINE:
                    return XLINE;
                case SourceType.SPT:
                    return SPT;
                case SourceType.ODF:
                    return ODF;
                case SourceType.TMX:
                    return TMX;
                case SourceType.XLF:
                    return XLF;
                case SourceType.AUTO:
                    return AUTO;
                default:
                    return PLAIN;
            }
        }


        /// <summary>
        /// No text maps to URL, SPT, ODF or AUTO. Those types can be reached only through the enum
        /// directly.
        /// </summary>
        public static SourceType GetSourceType(string ttype)
        {
            if (ttype == null)
            {
                throw new ArgumentNullException();
            }

            // Matching ignores case, so "PDF" and "Pdf" both give SourceType.PDF.
            string type = ttype.ToLower();

            switch (type)
            {
                case "html":
                    return SourceType.HTML;
                case "pdf":
                    return SourceType.PDF;
                case "plain":
                    return SourceType.PLAIN;
                case "xline":
                case "x-line":
                    return SourceType.XLINE;
                case "x-tmx":
                case "tmx":
                    return SourceType.TMX;
                case "xliff":
                    return SourceType.XLF;
                default:
                    // The message carries the caller's original spelling, not the lower-cased
                    // form.
                    throw new Exception(string.Format(StringResources.EMSG_InvalidDataType, ttype));
            }
        }
    }
}
