using PublicTerminologyProvider = MideLix.API.TranslationResources.Terminology.ITerminologyProvider;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Public
{
	/// <summary>
	/// Public API extension methods used to convert objects from the Termbase to their equivalent on the Public API.
	/// </summary>
	public static class ITerminologyProviderExtensions
	{
		/// <summary>
		/// Converts an Internal termbase terminology provider to a Public API terminology provider.
		/// </summary>
		/// <param name="terminologyProvider">The internal termbase terminology provider.</param>
		/// <returns>The Public API termbase terminology provider.</returns>
		public static PublicTerminologyProvider ToPublicTerminologyProvider(
			this ITerminologyProvider terminologyProvider)
		{
			// Only providers made by TerminologyProviderAdapter can be unwrapped; any other
			// provider, or null, gives null.
			return (terminologyProvider as Internal.TerminologyProviderAdapter)?.GetInternalProvider();
		}
	}
}
