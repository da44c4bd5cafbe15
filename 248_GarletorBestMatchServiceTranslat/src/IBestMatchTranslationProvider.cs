/*
 * Extends the platform translation provider with read-write access to its provider settings.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.BestMatchService.TranslationProvider
{
    public interface IBestMatchTranslationProvider : ITranslationProvider
    {
        BestMatchServiceProviderSettings Settings { get; set; }
    }
}
