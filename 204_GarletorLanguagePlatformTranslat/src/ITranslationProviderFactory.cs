using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Opens the translation providers whose URIs it supports (by their scheme); a plug-in declares one
	/// with <see cref="TranslationProviderFactoryAttribute"/>.
	/// </summary>
	public interface ITranslationProviderFactory
	{
		bool SupportsTranslationProviderUri(Uri translationProviderUri);

		/// <summary>Opens the provider that the URI names, with its saved state, signing in with the stored credentials.</summary>
		ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore);

		/// <summary>What the provider is, without opening it.</summary>
		TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState);
	}
}
