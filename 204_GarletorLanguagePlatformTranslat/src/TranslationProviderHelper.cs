/*
 * Wraps a translation provider server and releases its underlying service on request.
 */
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public class TranslationProviderHelper
    {
        private readonly TranslationProviderServer _translationProviderServer = null;
        public TranslationProviderHelper(TranslationProviderServer translationProviderServer)
        {
            _translationProviderServer = translationProviderServer;            
        }

        public void Release()
        {
            // This is a direct cast, so a Service that does not implement ISupportRelease throws
            // InvalidCastException instead of being skipped.
            ISupportRelease supportRelease = (ISupportRelease)_translationProviderServer.Service;
            supportRelease.Release();
        }
    }
}
