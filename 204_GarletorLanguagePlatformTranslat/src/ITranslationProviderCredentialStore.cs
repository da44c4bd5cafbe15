using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Keeps the credentials that translation providers sign in with, by the provider's URI.
	/// </summary>
	public interface ITranslationProviderCredentialStore
	{
		/// <summary>The credential kept for the URI, or null.</summary>
		TranslationProviderCredential GetCredential(Uri uri);

		void AddCredential(Uri uri, TranslationProviderCredential credential);
	}
}
