/*
 * Translation provider contract that also exposes its wrapped translation memory through InnerTm.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM.Interfaces
{
    public interface IAnyTMTranslationMemory : IAnyTMTranslationProvider, ITranslationProvider
    {
        ITranslationMemory InnerTm { get; }
    }
}
