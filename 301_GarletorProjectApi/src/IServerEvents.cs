/*
 * Declares callbacks toward the host: asking for a location to use in place of a translation
 * memory or language resources file path passed as invalid, reporting translation provider
 * failures, and showing an informational message. Authentication failures have their own handler,
 * which also takes a performUpdate flag.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using System;

namespace Garletor.ProjectApi
{
	public interface IServerEvents
	{
		string GetLocalTranslationMemoryLocation(string invalidTranslationMemoryFilePath);

		string GetLanguagesResourcesLocation(string invalidLanguageResourcesFilePath);

		void HandleTranslationProviderException(
			ITranslationProviderItem translationProviderItem,
			Exception translationProviderException);

		void HandleTranslationProviderAuthenticationException(
			ITranslationProviderItem translationProviderItem,
			TranslationProviderAuthenticationException translationProviderAuthenticationException,
			bool performUpdate);

		void ShowInformation(string migrationMessage);
	}
}
