/*
 * Extends the wrapping provider contract so callers can also reach the wrapped translation memory.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    public interface IAnyTMTranslationMemory : IAnyTMTranslationProvider
    {
        ITranslationMemory InnerTm { get; }
    }
}
