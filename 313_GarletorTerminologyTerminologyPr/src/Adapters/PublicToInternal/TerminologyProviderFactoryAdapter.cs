/*
 * Lets internal code use a public terminology provider factory. URI support checks pass straight
 * through, and each provider the public factory creates is wrapped in a TerminologyProviderAdapter
 * before it is returned.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal
{
    using Garletor.TranslationResourcesApi.TB;

    internal class TerminologyProviderFactoryAdapter : ITerminologyProviderFactory
    {
        private readonly Core.ITerminologyProviderFactory _publicterminologyProviderFactory;

        public TerminologyProviderFactoryAdapter(Core.ITerminologyProviderFactory terminologyProviderFactory)
        {
            _publicterminologyProviderFactory = terminologyProviderFactory;
        }

        public ITerminologyProvider CreateTerminologyProvider(Uri terminologyProviderUri)
        {
            var terminologyProvider =
                _publicterminologyProviderFactory.CreateTerminologyProvider(terminologyProviderUri);

            // A new adapter is built on every call, and a null from the public factory is passed
            // to the adapter constructor rather than returned as null.
            return new TerminologyProviderAdapter(terminologyProvider);
        }

        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            return _publicterminologyProviderFactory.SupportsTerminologyProviderUri(terminologyProviderUri);
        }
    }
}
