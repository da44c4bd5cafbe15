/*
 * Shows the password dialog for a file-based translation memory, prefilled with any stored
 * credential. When the user confirms, it writes the entered password to the credential store. Both
 * public overloads funnel into Show, with permissionRequired left null when it is not given. The
 * dialog is shown again until the user cancels or confirms with no validation message, and each
 * rejected confirmation produces an error message.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationResourcesApi.TM;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	[ExcludeFromCodeCoverage]
	public class TranslationMemoryPasswordDialogWrapper : ITranslationMemoryPasswordDialogWrapper
	{
		private readonly IStudio _studio;
		private readonly IMessageService _messageService;
		private readonly ITranslationProviderCredentialStore _credentialStore;

		public TranslationMemoryPasswordDialogWrapper
			(IStudio studio,
			 ITranslationProviderCredentialStore translationProviderCredentialStore,
			 IMessageService messageService)
		{
			_studio = studio;
			_messageService = messageService;
			_credentialStore = translationProviderCredentialStore;
		}

		public bool ShowDialog(FileBasedTranslationMemory fileBasedTranslationMemory, string permissionRequired) => Show(fileBasedTranslationMemory, permissionRequired);

		public bool ShowDialog(FileBasedTranslationMemory fileBasedTranslationMemory) => Show(fileBasedTranslationMemory);

		private bool Show(FileBasedTranslationMemory fileBasedTranslationMemory, string permissionRequired = null)
		{
			using (var dialog = new TranslationMemoryPasswordDialog())
			{
				dialog.TranslationMemory = fileBasedTranslationMemory;
				dialog.PermissionRequired = permissionRequired;

				// Keyed by the TM's Uri, the same key under which a confirmed entry is written
				// back below.
				var currentCredential = _credentialStore.GetCredential(fileBasedTranslationMemory.Uri);
				if (currentCredential != null)
				{
					dialog.Password = currentCredential.Credential;
				}

				bool validated = false;
				var dialogResult = System.Windows.Forms.DialogResult.Cancel;
				// The loop ends on any non-OK result, or on OK with a null ValidationMessage. An
				// OK that carries a message shows it and reopens the same dialog instance.
				while (!validated)
				{
					dialogResult = dialog.ShowDialog(_studio.DefaultOwnerWindow);
					if (dialogResult == System.Windows.Forms.DialogResult.OK)
					{
						if (dialog.ValidationMessage == null)
						{
							validated = true;
						}
						else
						{
							_messageService.ShowError(dialog.ValidationMessage);
						}
					}
					else
					{
						validated = true;
					}
				}

				if (dialogResult == System.Windows.Forms.DialogResult.OK)
				{
					var password = dialog.Password;
					var rememberPassword = dialog.RememberPassword;
					// Only a confirmed dialog writes to the store, and the remember-password
					// choice is saved with the password.
					_credentialStore.AddCredential(fileBasedTranslationMemory.Uri,
						new TranslationProviderCredential(password, rememberPassword));
				}

				// Cancelling or closing returns false and leaves the stored credential untouched.
				return dialogResult == System.Windows.Forms.DialogResult.OK;
			}
		}

	}
}
