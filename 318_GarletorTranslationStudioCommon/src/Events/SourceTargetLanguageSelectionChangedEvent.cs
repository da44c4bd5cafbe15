/*
 * Carries a source language and a list of target languages as a mutable event payload; the
 * constructor stores both as given, with no null check.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.Events
{
    public class SourceTargetLanguageSelectionChangedEvent
    {
        public string SourceLanguage { get; set; }
        public List<string> TargetLanguages { get; set; }

        public SourceTargetLanguageSelectionChangedEvent(string sourceLanguage, List<string> targetLanguages)
        {
            SourceLanguage = sourceLanguage;
            TargetLanguages = targetLanguages;
        }
    }
}
