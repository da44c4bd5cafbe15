/*
 * Extends EntryLanguage with a flag marking the entry's source language.
 */
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.LanguageCloud.TerminologyProvider.Model
{
    public class ProviderEntryLanguage : EntryLanguage
    {
        public bool IsSource { get; set; }
    }
}
