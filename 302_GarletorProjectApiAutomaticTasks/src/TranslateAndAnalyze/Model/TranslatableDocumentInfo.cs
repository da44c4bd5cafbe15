/*
 * Bundles what one document needs for translation: its translation memories with penalties, its
 * languages and the translation options.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class TranslatableDocumentInfo
    {
        public List<TranslationMemoryInfo> TranslationMemories { get; set; }
        public DocumentInfo Document { get; set; }
        public TranslationOptions TranslationOptions { get; set; }
    }
}
