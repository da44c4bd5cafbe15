using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation provider factory that can open a summary of a provider (its name, languages and abilities)
	/// without opening the provider itself; the program asks such a factory for the summary instead.
	/// </summary>
	public interface ITranslationProviderSummaryFactory : ITranslationProviderFactory
	{
		ITranslationProvider GetTranslationProviderSummary(Uri translationProviderUri, string translationProviderState,
			ITranslationProviderCredentialStore credentialStore);
	}
}
