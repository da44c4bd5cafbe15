/*
 * Creates AnyTM wrappers for provider URIs whose scheme starts with "anytm.". Both creation and
 * info lookup derive the inner URI with Utils.GetInnerProviderUri, find that URI's factory through
 * TranslationProviderManager and delegate to it. The created inner provider is wrapped according
 * to its type. File-based memories, server-based memories and cloud providers each get their own
 * wrapper, and anything else gets the generic one.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Plugins.AnyTM.ServerBased;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	[TranslationProviderFactory(
		Id = "Plugin.AnyTMFactory",
		Name = "AnyTMFactory",
		Description = "AnyTMFactory")]
	public class AnyTMProviderFactory : ITranslationProviderFactory
	{
		public ITranslationProvider CreateTranslationProvider(
			Uri translationProviderUri,
			string translationProviderState,
			ITranslationProviderCredentialStore credentialStore)
		{
			var innerProviderUri = Utils.GetInnerProviderUri(translationProviderUri);
			var factory = TranslationProviderManager.GetTranslationProviderFactory(innerProviderUri);

			ITranslationProvider innerProvider;
			try
			{
				innerProvider = factory.CreateTranslationProvider(innerProviderUri, translationProviderState, credentialStore);
			}
			catch (System.IO.FileNotFoundException fnfe)
			{
				// Only FileNotFoundException is rewrapped, keeping its message and the original as
				// inner exception; other exceptions propagate unchanged.
				throw new System.ApplicationException(fnfe.Message, fnfe);
			}
			
			// A null inner provider is returned as null without wrapping.
			if (innerProvider == null) // user canceled
				return null;

			// The type checks run in order and the first match wins, so the generic wrapper is
			// used only when none of the three types match.
			var fileBased = innerProvider as FileBasedTranslationMemory;

			if (fileBased != null)
				return new AnyFileBasedTMProvider(fileBased);

			var serverBased = innerProvider as ServerBasedTranslationMemory;

			if (serverBased != null)
				return new AnyServerBasedTMProvider(serverBased, AnyServerBasedTMProviderSettings.Deserialize( translationProviderState));
			
			var cloudTMProvider = innerProvider as Garletor.BestMatchService.TranslationProvider.LanguageCloudTranslationProvider;

			if (cloudTMProvider != null)
				return new CloudBased.CloudBasedResourcesProvider(cloudTMProvider, AnyServerBasedTMProviderSettings.Deserialize(translationProviderState));

			return new GenericAnyTMProvider(innerProvider);
		}

		public TranslationProviderInfo GetTranslationProviderInfo(
			Uri translationProviderUri,
			string translationProviderState)
		{
			var innerProviderUri = Utils.GetInnerProviderUri(translationProviderUri);
			var factory = TranslationProviderManager.GetTranslationProviderFactory(innerProviderUri);

			// Info is taken entirely from the inner factory, so it describes the inner provider,
			// not the wrapper.
			return factory.GetTranslationProviderInfo(innerProviderUri, translationProviderState);
		}

		public bool SupportsTranslationProviderUri(Uri translationProviderUri)
		{
			// The match is case-insensitive, so a scheme like "ANYTM.abc" is accepted as well.
			// Only the scheme part, before the colon, is tested.
			return translationProviderUri.Scheme.StartsWith("anytm.", StringComparison.InvariantCultureIgnoreCase);
		}
	}

}
