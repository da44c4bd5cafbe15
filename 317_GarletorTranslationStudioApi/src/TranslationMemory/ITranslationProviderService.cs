/*
 * A service that exposes the translation provider manager, the WinForms UI factories for
 * providers, the credential store and the cache.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.TranslationMemory
{
    public interface ITranslationProviderService : IService
    {
        TranslationProviderManager TranslationProviderManager { get; }

        IList<ITranslationProviderWinFormsUI> TranslationProviderFactoriesUI { get; }

        /// <summary>
        /// Finds the UI factory either from a provider object or, in the next overload, from a
        /// provider Uri.
        /// </summary>
        ITranslationProviderWinFormsUI GetTranslationProviderFactoryUI(ITranslationProvider provider);
        ITranslationProviderWinFormsUI GetTranslationProviderFactoryUI(Uri providerUri);

        ITranslationProviderCredentialStore TranslationProviderCredentialStore { get; }

        ITranslationProviderCache TranslationProviderCache { get; }
    }
}
