/*
 * Answers server callbacks during automation. It offers no replacement locations for invalid
 * translation memory, language resource or filter definition paths, and ignores informational
 * messages. Translation provider failures become a ProjectAutomationException that carries the
 * provider URI and the original exception.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectAutomation.Core;

namespace Garletor.ProjectAutomation.FileBased.Internal
{
	class AutomationServerEvents : IServerEvents
	{
		public string GetLocalTranslationMemoryLocation(string invalidTranslationMemoryFilePath)
		{
			// Returning null supplies no alternative for the invalid path.
			return null;
		}

		public string GetLanguagesResourcesLocation(string invalidLanguageResourcesFilePath)
		{
			return null;
		}

		public void HandleTranslationProviderException(ITranslationProviderItem translationProviderItem, System.Exception exception)
		{
			throw new ProjectAutomationException(string.Format(StringResources.TranslationProvider_Exception, translationProviderItem.Uri), exception);
		}

		/// <summary>
		/// Authentication failures are rethrown too, whatever the value of performUpdate.
		/// </summary>
		public void HandleTranslationProviderAuthenticationException(ITranslationProviderItem translationProviderItem, TranslationProviderAuthenticationException exception, bool performUpdate)
		{
			throw new ProjectAutomationException(string.Format(StringResources.TranslationProvider_AuthenticationException, translationProviderItem.Uri), exception);
		}

		public void ShowInformation(string migrationMessage)
		{
		}

		public string GetFilterDefinitionLocation(IProjectConfiguration projectConfig, string invalidFilterDefinitionFilePath)
		{
			return null;
		}
	}
}
