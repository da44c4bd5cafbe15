/*
 * Plain data holder that pairs the inputs of a translation request (source XML, prompt, languages,
 * terminology and match settings, connection) with the translations returned for it.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace OpenAI.Provider.Model
{
    /// <summary>
    /// Represents a cached result for translation.
    /// </summary>
    public class CachedResult
    {
        public string SourceXml { get; set; }
        public string Prompt { get; set; }
        public CultureCode SourceLanguage { get; set; }
        public CultureCode TargetLanguage { get; set; }
        public bool UseTerminologyProvider { get; set; }
        public bool IncludeTranslation { get; set; }
        public int TranslationMatchValue { get; set; }
        public string ConnectionName { get; set; }
        /// <summary>
        /// Null until assigned, because no constructor creates this list.
        /// </summary>
        public List<string> Translations { get; set; }
    }
}
