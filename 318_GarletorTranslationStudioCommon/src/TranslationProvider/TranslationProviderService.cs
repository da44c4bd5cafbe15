using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationProvider
{
    /// <summary>
    /// Gives the program's translation providers: their factories' user interfaces, the credentials
    /// they sign in with and the cache that keeps them open.
    /// </summary>
    public class TranslationProviderService : AbstractService, ITranslationProviderService
    {
        public TranslationProviderService(ITranslationProviderCache translationProviderCache)
        {
            TranslationProviderCache = translationProviderCache;
            TranslationProviderManager = new TranslationProviderManager();
        }

        public TranslationProviderManager TranslationProviderManager { get; }

        public IList<ITranslationProviderWinFormsUI> TranslationProviderFactoriesUI =>
            TranslationProviderManager.GetTranslationProviderWinFormsUIs().ToList();

        /// <summary>
        /// Set by the module when the services start, once the stored credentials are loaded.
        /// </summary>
        public ITranslationProviderCredentialStore TranslationProviderCredentialStore { get; set; }

        public ITranslationProviderCache TranslationProviderCache { get; }

        public ITranslationProviderWinFormsUI GetTranslationProviderFactoryUI(ITranslationProvider provider)
        {
            return GetTranslationProviderFactoryUI(provider.Uri);
        }

        public ITranslationProviderWinFormsUI GetTranslationProviderFactoryUI(Uri providerUri)
        {
            return TranslationProviderManager.GetTranslationProviderWinFormsUI(providerUri);
        }
    }
}
