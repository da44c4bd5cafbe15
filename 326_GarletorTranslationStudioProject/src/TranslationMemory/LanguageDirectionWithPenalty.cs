/*
 * Pairs one language direction with the penalty that is passed to the server search.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.TranslationMemory
{
    internal class LanguageDirectionWithPenalty
    {
        public ITranslationProviderLanguageDirection LanguageDirection { get; set; }

        public int Penalty { get; set; }
    }
}
