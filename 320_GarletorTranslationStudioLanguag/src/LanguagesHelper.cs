/*
 * Resolves a language code to a specific Language and memoizes the answer in a static dictionary,
 * so each code goes to the registry only once per process.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.LanguageCloud
{
    public static class LanguagesHelper
    {
        private static readonly Dictionary<string, Language> _languagesCache = new Dictionary<string, Language>();
        public static Language GetSpecificLanguage(string languageCode)
        {
            // Cached entries already hold the resolved language, so a hit skips the registry. A
            // null code throws ArgumentNullException from the dictionary.
            if (_languagesCache.ContainsKey(languageCode))
            {
                return _languagesCache[languageCode];
            }
            
            //It might be a generic language with a default culture
            var language = Garletor.Core.Globalization.LanguageRegistry.LanguageRegistryApi.Instance.GetLanguage(languageCode);

            if (language == null)
            {
                // It might be a custom language
                language = new Language(languageCode);
            }

            // A generic language is swapped for its default specific language, and that is what
            // gets cached and returned. Otherwise the language itself, registry or custom, is
            // cached.
            if (language.DefaultSpecificLanguage != null)
            {
                _languagesCache.Add(languageCode, language.DefaultSpecificLanguage);
                return language.DefaultSpecificLanguage;
            }

            _languagesCache.Add(languageCode, language);
            return language;
        }
    }
}
