/*
 * Contract for a wrapper over a server-based memory. It adds settings that choose how language
 * pairs are used, and a flag that drops the exact requested pair.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM.ServerBased
{
    public interface IAnyServerBasedTMProvider : IAnyTMTranslationMemory, ITranslationMemory, ISupportPlaceables
    {
        AnyServerBasedTMProviderSettings Settings { get; }
        bool ExcludeExactLanguage { get; set; }
    }
}
