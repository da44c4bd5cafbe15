/*
 * Builds multi-memory language directions and tells whether a direction can seed one.
 * CreateLanguageDirection starts an instance with a single entry, which becomes its default.
 * Supports requires a provider URI recognized as server-based, and a ServerBasedTranslationMemory
 * provider whose service supports multiple TM searches. A missing provider makes the URI null and
 * returns false.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationResourcesApi.TM;

namespace Garletor.TranslationStudio.ProjectServerPlugin.TranslationMemory
{
    public class MultiTmLanguageDirectionFactory : IMultiTmLanguageDirectionFactory
    {
        public IMultiTmLanguageDirection CreateLanguageDirection(ITranslationProviderLanguageDirection translationProviderLanguageDirection, int providerPenalty)
        {
            var multiTmLd = new MultiTmLanguageDirection();
            multiTmLd.AddLanguageDirection(translationProviderLanguageDirection, providerPenalty);
            return multiTmLd;
        }

        public bool Supports(ITranslationProviderLanguageDirection translationProviderLanguageDirection)
        {
            var uri = translationProviderLanguageDirection.TranslationProvider?.Uri;
            var isServerBased = uri != null && ServerBasedTranslationMemory.IsServerBasedTranslationMemory(uri);
            if (!isServerBased)
            {
                return false;
            }

            // The URI test alone is not enough; the provider must also be the server-based type
            // before its service can be asked.
            var sbTm = translationProviderLanguageDirection.TranslationProvider as ServerBasedTranslationMemory;
            return sbTm != null &&
                   sbTm.TranslationProviderServer.Service.SupportsMultipleTmSearches;
        }
    }
}
