using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using static Garletor.Desktop.Platform.StudioPlatform;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// Provides utility methods for working with translation memories.
	/// </summary>
	public static class TranslationMemoryUtil
	{
		/// <summary>
		/// Signature matches GetCredentialsFromUser so that method can re-invoke itself on the
		/// owner control's UI thread.
		/// </summary>
		private delegate bool GetCredentialsFromUserHandler(IWin32Window owner, System.Uri uri, string state, string permission, ITranslationProviderCredentialStore credentialStore);
		/// <summary>
		/// Controls whether a stored credential is tried before the user is asked for a password.
		/// </summary>
		private enum PromptMode
		{
			AlwaysPrompt,
			PromptWhenFailed,

			/// <summary>
			/// Prompt the user but only for an invalid (existing) credential
			/// </summary>
			OnlyPromptForInvalidCredential
		}

		/// <summary>
		/// Never writes IsUnlockedWithSufficientPermissions; use the overload with
		/// setUnlockedPermissions for that.
		/// </summary>
		public static bool HasPermission(ITranslationMemory tm, ITranslationProviderCredentialStore credentialStore, string permission, bool alwaysPrompt)
		{
			return HasPermission(tm, credentialStore, permission, alwaysPrompt, false);
		}

		/// <summary>
		/// An unprotected file-based memory always passes; with alwaysPrompt set, a protected one
		/// is always re-unlocked through the prompt even if it already has the permission.
		/// </summary>
		public static bool HasPermission(ITranslationMemory tm, ITranslationProviderCredentialStore credentialStore, string permission, bool alwaysPrompt, bool setUnlockedPermissions)
		{
			bool result;
			if (tm is FileBasedTranslationMemory fileBasedTranslationMemory)
			{
				PromptMode promtMode = alwaysPrompt ? PromptMode.AlwaysPrompt : PromptMode.PromptWhenFailed;

				if (!fileBasedTranslationMemory.IsProtected)
				{
					result = true;
				}
				else if (promtMode != PromptMode.AlwaysPrompt && fileBasedTranslationMemory.HasPermission(permission))
				{
					result = true;
				}
				else
				{
					result = UnlockTranslationMemory(fileBasedTranslationMemory, permission, promtMode, credentialStore);
				}

				// Records the outcome on the memory, including a false from a cancelled or failed
				// unlock.
				if (setUnlockedPermissions)
				{
					fileBasedTranslationMemory.IsUnlockedWithSufficientPermissions = result;
				}
			}
			else if (tm is ServerBasedTranslationMemory serverBasedTranslationMemory)
			{
				result = Garletor.ProjectApi.ServerBasedTranslationMemoryUtil.HasPermission(serverBasedTranslationMemory, permission);
			}
			else
			{
				result = tm.HasPermission(permission);
			}
			return result;
		}

		/// <summary>
		/// Always prompts, so any saved password is ignored for this call.
		/// </summary>
		public static FileBasedTranslationMemory OpenAndUnlock(string tmFilePath, ITranslationProviderCredentialStore credentialStore, string permission)
		{
			return OpenAndUnlock(tmFilePath, credentialStore, permission, true);
		}

		/// <summary>
		/// Throws LogOnCancelledException rather than returning null when the unlock fails or the
		/// user cancels.
		/// </summary>
		public static FileBasedTranslationMemory OpenAndUnlock(string tmFilePath, ITranslationProviderCredentialStore credentialStore, string permission, bool alwaysPrompt)
		{
			var tm = new FileBasedTranslationMemory(tmFilePath);
			FileBasedTranslationMemoryUtils.SetTmUserName(tm);

			if (!Unlock(tm, credentialStore, permission, alwaysPrompt))
			{
				throw new LogOnCancelledException();
			}

			return tm;
		}

		private static bool Unlock
		(
			FileBasedTranslationMemory fileBasedTranslationMemory,
			ITranslationProviderCredentialStore credentialStore,
			string permission,
			bool alwaysPrompt
		)
		{
			// A path with no file on disk is treated as unlocked, so a memory that does not exist
			// yet never triggers a prompt.
			if (!System.IO.File.Exists(fileBasedTranslationMemory.FilePath) || !fileBasedTranslationMemory.IsProtected)
				return true;

			return UnlockTranslationMemory(
				fileBasedTranslationMemory,
				permission,
				alwaysPrompt ? PromptMode.AlwaysPrompt : PromptMode.PromptWhenFailed,
				credentialStore);
		}

		private static bool UnlockTranslationMemory(FileBasedTranslationMemory fileBasedTranslationMemory, string permissionRequired, PromptMode promtMode, ITranslationProviderCredentialStore credentialStore)
		{
			if (!fileBasedTranslationMemory.IsProtected)
			{
				return true;
			}

			// don't prompt if we already have edit permissions
			if (promtMode != PromptMode.AlwaysPrompt && fileBasedTranslationMemory.HasPermission(permissionRequired))
			{
				return true;
			}


			// first grab the password from the credential store to see if it matches
			TranslationProviderCredential credential = credentialStore.GetCredential(fileBasedTranslationMemory.Uri);
			// AlwaysPrompt skips the stored credential entirely and goes straight to the dialog.
			if (promtMode != PromptMode.AlwaysPrompt && credential != null)
			{
				bool success = TryUnlockTmAndTestPermission(fileBasedTranslationMemory, credential.Credential, permissionRequired);
				if (success)
				{
					return success;
				}

				// A read-only unlock succeeding means the stored password is valid but too weak,
				// so reprompting would not help; return false instead.
				if (promtMode == PromptMode.OnlyPromptForInvalidCredential)
				{
					// in OnlyPromptForInvalidCredential mode we test that the credential is actually invalid
					// happens if the TM was opened with read-only access then unlock is called

					if (TryUnlockTmAndTestPermission(fileBasedTranslationMemory, credential.Credential, "tm.readtu"))
					{
						return false; //valid credential but not sufficient permissions for this operation
					}
				}
			}

			// otherwise we prompt the user for a new password and try again
			bool cancelled = !GetCredentialsFromUser(Studio.DefaultOwnerWindow, fileBasedTranslationMemory.Uri, fileBasedTranslationMemory.SerializeState(), permissionRequired, credentialStore);
			// Cancelling leaves the memory locked and returns false without another attempt.
			if (cancelled)
			{
				return false;
			}

			// having prompted the user for a new password, see if we can now unlock the TM
			credential = credentialStore.GetCredential(fileBasedTranslationMemory.Uri);
			// The dialog may return without storing a credential, so it is read back and checked
			// before use.
			if (credential == null || credential.Credential == null)
			{
				return false;
			}

			return TryUnlockTmAndTestPermission(fileBasedTranslationMemory, credential.Credential, permissionRequired);
		}

		/// <summary>
		/// Marshals onto the owner's UI thread and runs the dialog there; the nested call then
		/// takes the non-invoke path.
		/// </summary>
		private static bool GetCredentialsFromUser(IWin32Window owner, Uri uri, string state, string permission, ITranslationProviderCredentialStore credentialStore)
		{
			//the ui needs to be invoked from the owner but the call to credentialStore is expected back so cannot be invoked on any old thread
			Control ownerControl = (owner as Control) ?? Control.FromHandle(owner.Handle);
			if (ownerControl.InvokeRequired)
			{
				return (bool)ownerControl.Invoke(new GetCredentialsFromUserHandler(GetCredentialsFromUser), owner, uri, state, permission, credentialStore);
			}

			FileBasedTranslationMemoryWinFormsUI ui = new FileBasedTranslationMemoryWinFormsUI();
			return ui.GetCredentialsFromUser(uri, permission);
		}

		private static bool TryUnlockTmAndTestPermission(FileBasedTranslationMemory fileBasedTranslationMemory, string password, string permissionRequired)
		{
			try
			{
				// Any failure from Unlock, such as a wrong password, is reported as false rather
				// than thrown.
				fileBasedTranslationMemory.Unlock(password);
			}
			catch (Exception)
			{
				return false;
			}

			return fileBasedTranslationMemory.HasPermission(permissionRequired);
		}

		/// <summary>
		/// Checks if the provided path is a valid TM path
		/// </summary>
		/// <param name="path">Path to check</param>
		/// <param name="errorMessage">Error message</param>
		/// <returns>True if a valid TM path, false otherwise</returns>
		public static bool IsValidFileBasedTranslationMemoryPath(string path, out string errorMessage)
		{
			// Checks run in order and the first failure sets errorMessage; on success errorMessage
			// is null.
			try
			{
				Garletor.Desktop.Platform.Validation.NotNullOrEmpty(path, "path");
			}
			catch (ArgumentNullException ex)
			{
				errorMessage = ex.Message;
				return false;
			}

			// The format argument is the char array itself, so the message receives it as one
			// object.
			if (path.IndexOfAny(System.IO.Path.GetInvalidPathChars()) != -1)
			{
				errorMessage = string.Format(StringResources.InvalidPath_InvalidCharacters, System.IO.Path.GetInvalidPathChars());
				return false;
			}

			// Constructing and refreshing a FileInfo surfaces format and security errors in the
			// path without requiring the file to exist.
			try
			{
				System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
				fileInfo.Refresh();
			}
			catch (Exception ex)
			{
				errorMessage = ex.Message;
				return false;
			}

			// Paths longer than 250 characters are rejected, even though the file system limit is
			// higher.
			const int maxPath = 250;
			if (path.Length > maxPath)
			{
				errorMessage = StringResources.InvalidFileBasedTmPath_PathTooLong;
				return false;
			}

			errorMessage = null;
			return true;
		}
	}
}
