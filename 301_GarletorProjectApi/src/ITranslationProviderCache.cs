/*
 * Declares a cache of translation providers addressed by uri and state string, exposing the
 * references it holds. Providers can be added singly or copied in from another cache, created or
 * fetched with a credential store, and removed, cleared or released, and file-based translation
 * memories can be refreshed.
 */
using System;
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi
{
	public interface ITranslationProviderCache
	{
		IList<ITranslationProviderReference> TranslationProviderReferences { get; }

		void AddTranslationProvider(ITranslationProvider translationProvider);

		void AddTranslationProviders(ITranslationProviderCache translationProviderCache);

		void Clear();

		ITranslationProvider CreateTranslationProvider(
			Uri translationProviderUri,
			string translationProviderState,
			ITranslationProviderCredentialStore credentialStore);

		/// <summary>
		/// performUpdate defaults to false here, so callers with only uri, state and credential
		/// store land on this overload.
		/// </summary>
		ITranslationProvider GetTranslationProvider(
			Uri translationProviderUri,
			string translationProviderState,
			ITranslationProviderCredentialStore credentialStore,
			bool performUpdate = false);

		/// <summary>
		/// Adds refreshCache, and both flags must be passed explicitly.
		/// </summary>
		ITranslationProvider GetTranslationProvider(
			Uri translationProviderUri,
			string translationProviderState,
			ITranslationProviderCredentialStore credentialStore,
			bool performUpdate,
			bool refreshCache);

		void RefreshFileBasedTranslationMemories();

		/// <summary>
		/// Removal needs the state as well as the uri, the same pair the getters take.
		/// </summary>
		void RemoveTranslationProvider(Uri translationProviderUri, string translationProviderState);

		void ReleaseTranslationProviders();
	}
}
