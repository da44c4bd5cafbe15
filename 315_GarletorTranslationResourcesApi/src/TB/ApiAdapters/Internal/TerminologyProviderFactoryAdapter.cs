/*
 * Wraps a public provider factory so that its providers come back as internal providers. Each
 * CreateTerminologyProvider call wraps the newly created public provider in a fresh
 * TerminologyProviderAdapter. URI support checks pass straight through to the wrapped factory.
 */
using System;
using MideLix.API.TranslationResources.Terminology;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
    internal class TerminologyProviderFactoryAdapter : ITerminologyProviderFactory
    {
        private readonly MideLix.API.TranslationResources.Terminology.ITerminologyProviderFactory _providerFactory;

        public TerminologyProviderFactoryAdapter(MideLix.API.TranslationResources.Terminology.ITerminologyProviderFactory providerFactory)
        {
            _providerFactory = providerFactory;
        }

        public ITerminologyProvider CreateTerminologyProvider(Uri terminologyProviderUri)
        {
            var internalProvider = _providerFactory.CreateTerminologyProvider(terminologyProviderUri);

            // A new adapter is made for each call, so two calls never share a wrapper.
            return new TerminologyProviderAdapter(internalProvider);
        }

        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            return _providerFactory.SupportsTerminologyProviderUri(terminologyProviderUri);
        }
    }
}
