/*
 * Provider contract that exposes the inner provider a wrapper forwards its work to.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    public interface IAnyTMTranslationProvider : ITranslationProvider
    {
        ITranslationProvider InnerProvider { get; }
    }
}
