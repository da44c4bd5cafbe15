using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Interface for all translation provider cascades.
	/// </summary>
	public interface ITranslationProviderCascade : 
		IGenericTranslationProviderCascade<TranslationProviderCascadeEntry>
	{
		/// <summary>
		/// Adds a translation provider to the cascade.
		/// </summary>
		/// <param name="translationProvider">The translation provider instance.</param>
		/// <param name="providerPenalty">A number between -99 and 100 defining the provider (translation memory) penalty.</param>
		/// <param name="mode">One of the available values from <see cref="CascadeSearchInclusionMode"/>.</param>
		void Add(ITranslationProvider translationProvider, int providerPenalty, CascadeSearchInclusionMode mode);
	}
}
