using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using static Garletor.Desktop.Platform.StudioPlatform;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// The user interface of file-based translation memories ("sdltm.file" addresses): picks memory files, asks
	/// for a protected memory's password and names a memory by its file. A memory's settings are changed in the
	/// translation memory manager, not here.
	/// </summary>
	[TranslationProviderWinFormsUi(Id = "FileBasedTranslationMemoryWinFormsUI", Name = "FileBasedTranslationMemoryWinFormsUI",
		Description = "FileBasedTranslationMemoryWinFormsUI")]
	public class FileBasedTranslationMemoryWinFormsUI : ITranslationProviderWinFormsUI
	{
		public string TypeName => StringResources.FileBasedTranslationMemoryWinFormsUI_TypeName;

		public string TypeDescription => StringResources.FileBasedTranslationMemoryWinFormsUI_TypeDescription;

		public bool SupportsEditing => false;

		public bool SupportsTranslationProviderUri(Uri translationProviderUri)
		{
			return FileBasedTranslationMemory.IsFileBasedTranslationMemory(translationProviderUri);
		}

		/// <summary>
		/// The memories in the files the user picks, each unlocked for reading its units (its password is asked for
		/// when the credential store keeps none that does); null when the user picks none.
		/// </summary>
		public ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
		{
			using (var dialog = new OpenFileDialog { Filter = "*.sdltm|*.sdltm", Multiselect = true, CheckFileExists = true })
			{
				if (dialog.ShowDialog(owner) != DialogResult.OK)
				{
					return null;
				}

				var memories = new List<ITranslationProvider>();
				foreach (var fileName in dialog.FileNames)
				{
					try
					{
						memories.Add(TranslationMemoryUtil.OpenAndUnlock(fileName, credentialStore, "tm.readtu", false));
					}
					catch (LogOnCancelledException)
					{
					}
					catch (Exception ex)
					{
						GlobalServices.MessageService.ShowError(string.Format(StringResources.FileBasedTranslationMemoryWinFormsUI_CannotOpenTranslationMemory, fileName, ex.Message));
					}
				}

				return memories.Count == 0 ? null : memories.ToArray();
			}
		}

		public bool Edit(IWin32Window owner, ITranslationProvider translationProvider, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
		{
			return false;
		}

		public bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
		{
			return GetCredentialsFromUser(translationProviderUri, null, credentialStore);
		}

		/// <summary>
		/// Asks for the password of the memory at the address that grants <paramref name="permission"/>, and keeps it
		/// in the program's credential store; false when the user cancels.
		/// </summary>
		public bool GetCredentialsFromUser(Uri translationProviderUri, string permission)
		{
			return GetCredentialsFromUser(translationProviderUri, permission,
				GlobalServices.Context.GetService<ITranslationProviderService>().TranslationProviderCredentialStore);
		}

		private static bool GetCredentialsFromUser(Uri translationProviderUri, string permission, ITranslationProviderCredentialStore credentialStore)
		{
			var translationMemory = new FileBasedTranslationMemory(FileBasedTranslationMemory.GetFileBasedTranslationMemoryFilePath(translationProviderUri));
			return new TranslationMemoryPasswordDialogWrapper(Studio, credentialStore, GlobalServices.MessageService).ShowDialog(translationMemory, permission);
		}

		public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState)
		{
			var filePath = FileBasedTranslationMemory.GetFileBasedTranslationMemoryFilePath(translationProviderUri);
			return new TranslationProviderDisplayInfo
			{
				Name = Path.GetFileNameWithoutExtension(filePath),
				TooltipText = filePath
			};
		}
	}
}
