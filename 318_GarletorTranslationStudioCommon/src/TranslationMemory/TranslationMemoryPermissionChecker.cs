/*
 * Checks whether a named permission is granted on a translation memory by passing the TM, the
 * permission and the injected provider service's credential store to
 * TranslationMemoryUtil.HasPermission.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	public class TranslationMemoryPermissionChecker : ITranslationMemoryPermissionChecker
	{
		private readonly ITranslationProviderService _translationProviderService;

		public TranslationMemoryPermissionChecker(ITranslationProviderService translationProviderService)
		{
			_translationProviderService = translationProviderService;
		}

		/// <summary>
		/// Short form: it never forces a file-password prompt and never asks for unlocked
		/// permissions to be set.
		/// </summary>
		public bool CheckPermission(ITranslationMemory tm, string permission) => CheckPermission(tm, permission, false, false);

		public bool CheckPermission(ITranslationMemory tm,  string permission, bool alwaysPromptForFilePassword, bool setUnlockedPermissions)
		{
			var translationProviderCredentialStore = this._translationProviderService.TranslationProviderCredentialStore;
			return TranslationMemoryUtil.HasPermission(tm, translationProviderCredentialStore, permission, alwaysPromptForFilePassword, setUnlockedPermissions);
		}
	}
}
