/*
 * Service that gives access to translation providers: their manager, the factories and their
 * WinForms UI counterparts, a credential store and a cache.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationProvider
{
    public interface ITranslationProviderService : IService
    {
        TranslationProviderManager TranslationProviderManager { get; }

        IList<ITranslationProviderFactory> TranslationProviderFactories { get; }

        IList<ITranslationProviderWinFormsUI> TranslationProviderFactoriesUI { get; }

        /// <summary>
        /// The two overloads look up the WinForms UI factory for a provider, one from the provider
        /// instance and the other from its Uri.
        /// </summary>
        ITranslationProviderWinFormsUI GetTranslationProviderFactoryUI(ITranslationProvider provider);

        ITranslationProviderWinFormsUI GetTranslationProviderFactoryUI(System.Uri providerUri);

        TranslationProviderCredentialStore TranslationProviderCredentialStore { get; }

        ITranslationProviderCache TranslationProviderCache { get; }
    }
}
