using System;
using System.IO;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Opens the file-based translation memories that "sdltm.file" URIs name (see
	/// <see cref="FileBasedTranslationMemory.GetFileBasedTranslationMemoryUri"/>); declared as a plug-in extension, so
	/// that the translation provider manager hands it out for those URIs (the AnyTM factory opens its inner memories
	/// so).
	/// </summary>
	[TranslationProviderFactory(Id = "FileBasedTranslationMemoryFactory", Name = "FileBasedTranslationMemoryFactory", Description = "FileBasedTranslationMemoryFactory")]
	public class FileBasedTranslationMemoryFactory : ITranslationProviderFactory
	{
		public bool SupportsTranslationProviderUri(Uri translationProviderUri)
		{
			if (translationProviderUri == null)
				throw new ArgumentNullException(nameof(translationProviderUri));
			return FileBasedTranslationMemory.IsFileBasedTranslationMemory(translationProviderUri);
		}

		/// <summary>
		/// The memory in the file the URI names, opened with the password the credential store keeps for it; a file
		/// that is not there is a <see cref="FileNotFoundException"/>.
		/// </summary>
		public ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState,
			ITranslationProviderCredentialStore credentialStore)
		{
			string filePath = FileBasedTranslationMemory.GetFileBasedTranslationMemoryFilePath(translationProviderUri);
			if (!File.Exists(filePath))
				throw new FileNotFoundException("The translation memory file does not exist: " + filePath, filePath);
			return new FileBasedTranslationMemory(filePath, credentialStore?.GetCredential(translationProviderUri)?.Credential);
		}

		public TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState)
		{
			return new TranslationProviderInfo
			{
				Name = Path.GetFileNameWithoutExtension(FileBasedTranslationMemory.GetFileBasedTranslationMemoryFilePath(translationProviderUri)),
				TranslationMethod = TranslationMethod.TranslationMemory
			};
		}
	}
}
