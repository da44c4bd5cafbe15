/*
 * Stores translation provider credentials keyed by URI. CanHandleUri reports whether this store
 * deals with a given URI.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using System;

namespace Garletor.TranslationResourcesApi.Credentials
{
	public interface ICredentialStore
	{
		bool CanHandleUri(Uri uri);
		TranslationProviderCredential GetCredential(Uri uri);
		void AddCredential(Uri uri, TranslationProviderCredential credential);
		void RemoveCredential(Uri uri);
	}
}
