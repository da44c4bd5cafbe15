/*
 * Translation provider contract that exposes the inner provider an implementation wraps.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM.Interfaces
{
    public interface IAnyTMTranslationProvider : ITranslationProvider
    {
        ITranslationProvider InnerProvider { get; }
    }
}
