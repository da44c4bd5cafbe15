/*
 * Turns an internal terminology provider back into a public one. An existing public-to-internal
 * adapter is unwrapped, so a provider that started public comes back as its original object rather
 * than being wrapped twice.
 */
namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal
{
    using Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic;
    using Garletor.TranslationResourcesApi.TB;

    internal static class TerminologyProviderExtensions
    {
        public static Core.ITerminologyProvider ToPublicTerminologyProvider(
            this ITerminologyProvider terminologyProvider)
        {
            if (terminologyProvider is TerminologyProviderAdapter adapter)
            {
                return adapter.GetPublicTerminologyProvider();
            }

            // File-based providers are checked before the general case and get the dedicated
            // file-based adapter; every other provider falls through to the generic
            // internal-to-public adapter.
            if (terminologyProvider is IFileBasedTerminologyProvider fileBasedTerminologyProvider)
            {
                return new FileBasedTerminologyProviderAdapter(fileBasedTerminologyProvider);
            }

            return new Adapters.InternalToPublic.TerminologyProviderAdapter(terminologyProvider);
        }
    }
}
