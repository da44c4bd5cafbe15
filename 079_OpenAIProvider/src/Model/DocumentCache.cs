/*
 * Data holder that groups the translation items and adaptation state for one document under its ID
 * and language pair.
 */
using System.Collections.Generic;

namespace OpenAI.Provider.Model
{
    /// <summary>
    /// Represents a cached document for translation.
    /// </summary>
    public class DocumentCache
    {
        public string DocumentId { get; set; }
        public string SourceLanguageId { get; set; }
        public string TargetLanguageId { get; set; }
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<TranslationItem> TranslationItems { get; set; }
        public TranslationAdapted TranslationAdapted { get; set; }
    }
}
