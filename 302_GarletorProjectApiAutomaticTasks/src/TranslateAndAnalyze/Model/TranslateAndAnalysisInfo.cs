/*
 * Combines translation memories, document languages, translation options and analysis options in
 * one object; here the translation options property is named TranslateOptions.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class TranslateAndAnalysisInfo
    {
        public List<TranslationMemoryInfo> TranslationMemories { get; set; }
        public DocumentInfo Document { get; set; }
        public TranslationOptions TranslateOptions { get; set; }
        public AnalysisOptions AnalysisOptions { get; set; }
    }
}
