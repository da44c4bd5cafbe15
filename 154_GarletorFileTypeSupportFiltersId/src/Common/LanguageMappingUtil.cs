/*
 * Rewrites an IDML applied-language string, such as "$ID/English: USA", into the target language
 * when its language matches the settings' source culture. GetLanguageInIDMLFormat resolves the
 * text after the first "/" to a culture through NeutralLanguages. It compares that culture with
 * FontMapping.SourceCulture by three-letter ISO code. On a match it builds the prefix plus the
 * mapped name for FontMapping.TargetCulture through Languages. Cultures are created once per name
 * and kept in a static cache shared by all calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
    internal static class LanguageMappingUtil
    {
        /// <summary>
        /// Returned without any prefix when the target culture has no entry in Languages.
        /// </summary>
        public const string NoLanguage = "[No Language]";

        private const string DefaultPrefix = "$ID/";
        private const string DefaultPrefixSeparator = "/";

        /// <summary>
        /// Maps SDLT language to IDML language code
        /// </summary>
        public static string GetLanguageInIDMLFormat(string sourceLanguage, SettingsCollection settings)
        {
            // Null or empty input comes back unchanged. Input is also returned as given when it
            // has no "/", its name is unknown, the languages differ, or no target culture is set.
            if (string.IsNullOrEmpty(sourceLanguage))
                return sourceLanguage;

            var language = sourceLanguage;

            CultureInfo ci = GetCultureFromAppliedLanguage(sourceLanguage);
            CultureInfo ciFromSettings = GetCultureInfoFromCache(settings.FontMapping.SourceCulture != null ? settings.FontMapping.SourceCulture.Name : string.Empty);

            // Example: "$ID/English: UK" resolves to "en", whose ISO code is "eng". A source
            // culture of "en-US" is also "eng", so the target is applied, and a target of "de-DE"
            // gives "$ID/de_DE_2006".
            if (ci != null && ciFromSettings != null && ci.ThreeLetterISOLanguageName == ciFromSettings.ThreeLetterISOLanguageName)
            {
                if (settings.FontMapping.TargetCulture != null)
                    language = GetLanguageOrDefault(settings.FontMapping.TargetCulture.Name, sourceLanguage);
            }

            return language;
        }

        internal static CultureInfo GetCultureFromAppliedLanguage(string sourceLanguage)
        {
            CultureInfo ci = null;
            // Only the text after the first "/" counts as the name, so a bare "English: USA"
            // yields null.
            var indexOf = sourceLanguage.IndexOf(DefaultPrefixSeparator, StringComparison.OrdinalIgnoreCase);
            string language = string.Empty;
            if (indexOf != -1)
            {
                language = sourceLanguage.Substring(indexOf + 1);
            }
            string lang;
            if (!string.IsNullOrEmpty(language) && LanguageMappingDictionary.NeutralLanguages.TryGetValue(language, out lang))
            {
                ci = GetCultureInfoFromCache(lang);
            }

            return ci;
        }

        internal static string GetLanguageOrDefault(string targetLanguageName, string sourceLanguage)
        {
            var languageCulture = GetCultureInfoFromCache(targetLanguageName).Name;
            var prefix = GetPrefix(sourceLanguage);
            string lang;

            // The lookup uses the culture's canonical Name rather than the raw target string.
            if (LanguageMappingDictionary.Languages.TryGetValue(languageCulture, out lang))
                return prefix + lang;

            return NoLanguage;
        }

        private static CultureInfo GetCultureInfoFromCache(string languageCulture)
        {
            // An empty name skips the cache and returns null.
            if (string.IsNullOrEmpty(languageCulture))
                return null;

            return GetCultureInfoFromCache(languageCulture, () => new Language(languageCulture).CultureInfo);
        }

        private static CultureInfo GetCultureInfoFromCache(string languageCulture, Func<CultureInfo> createCulture)
        {
            CultureInfo ci = null;
            // The cache is keyed by the exact name string with the default case-sensitive
            // comparer, so each distinct spelling is resolved only once per process.
            if (!_cultureCache.TryGetValue(languageCulture, out ci))
            {
                ci = createCulture.Invoke();
                _cultureCache.Add(languageCulture, ci);
            }

            return ci;
        }

        private static string GetPrefix(string sourceLanguage)
        {
            var prefix = string.Empty;
            var indexOf = sourceLanguage.IndexOf(DefaultPrefixSeparator, StringComparison.OrdinalIgnoreCase);
            if (indexOf != -1)
            {
                // The separator is kept in the prefix, so "$ID/French" gives "$ID/".
                prefix = sourceLanguage.Substring(0, indexOf + 1);
            }

            if (string.IsNullOrEmpty(prefix))
                prefix = DefaultPrefix;

            return prefix;
        }

        private static Dictionary<string, CultureInfo> _cultureCache = new Dictionary<string, CultureInfo>(); 
    }
}
