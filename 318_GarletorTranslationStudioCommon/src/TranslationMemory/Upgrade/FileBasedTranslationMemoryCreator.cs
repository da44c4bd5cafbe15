/*
 * Makes empty file-based translation memories in TranslationMemoryDirectory and checks what goes
 * into them. CreateEmptyTranslationMemory first runs IsValid on the folder and IsValidName on the
 * name, and throws InvalidOperationException with the first failure's message. Only then does it
 * build the memory at the folder plus name plus ".sdltm", with the setup's options and fields, and
 * save it. IsValidCopyright and IsValidDescription share one character check.
 * TranslationMemoryDirectory has to be set before any call that builds a file path.
 */
using System;
using System.IO;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	/// <summary>
	/// Creates empty file-based translation memories in a folder, a file each named after the memory.
	/// </summary>
	public class FileBasedTranslationMemoryCreator : IFileBasedTranslationMemoryCreator
	{
		public string TranslationMemoryDirectory { get; set; }

		public ITranslationMemory CreateEmptyTranslationMemory(ITranslationMemorySetupOptions setup)
		{
			// The name is only checked once the folder passes, so errorMessage holds whichever
			// check failed first.
			if (!IsValid(out string errorMessage) || !IsValidName(setup.Name, out errorMessage))
			{
				throw new InvalidOperationException(errorMessage);
			}

			var translationMemory = new FileBasedTranslationMemory(GetFilePath(setup.Name), setup.Description,
				setup.LanguageDirection.SourceCulture, setup.LanguageDirection.TargetCulture, setup.FuzzyIndexes, setup.Recognizers)
			{
				TokenizerFlags = setup.TokenizerFlags,
				WordCountFlags = setup.WordCountFlags,
				FGASupport = setup.FGASupport,
				Copyright = setup.Copyright
			};
			foreach (Field field in setup.Fields)
			{
				// Each setup field goes in as a new Field built from it, not as the setup's own
				// instance.
				translationMemory.FieldDefinitions.Add(new Field(field));
			}

			// The memory is saved before it is returned.
			translationMemory.Save();
			return translationMemory;
		}

		private string GetFilePath(string translationMemoryName)
		{
			// For example, folder "C:\TMs" and name "Legal" give "C:\TMs\Legal.sdltm".
			return Path.Combine(TranslationMemoryDirectory, translationMemoryName + ".sdltm");
		}

		/// <summary>Whether the folder is given and can be made or is there.</summary>
		public bool IsValid(out string errorMessage)
		{
			if (string.IsNullOrEmpty(TranslationMemoryDirectory))
			{
				errorMessage = StringResources.OutputTranslationMemory_ErrorMessage_LocationNotSpecified;
				return false;
			}

			if (!TranslationMemoryUtil.IsValidFileBasedTranslationMemoryPath(TranslationMemoryDirectory, out errorMessage))
			{
				// The helper's own message is replaced by this general one.
				errorMessage = StringResources.FileBasedTranslationMemoryCreator_ErrorMessage_LocationIsNotValid;
				return false;
			}

			// Only the path's root has to exist, not the folder itself: "D:\New\TMs" passes
			// whenever "D:\" exists. GetFullPath first resolves a relative path against the
			// current directory.
			var root = Path.GetPathRoot(Path.GetFullPath(TranslationMemoryDirectory));
			if (!Directory.Exists(root))
			{
				errorMessage = StringResources.FileBasedTranslationMemoryCreator_ErrorMessage_LocationNotFound;
				return false;
			}

			errorMessage = null;
			return true;
		}

		/// <summary>Whether a memory of that name can be made in the folder: a valid file name no file has yet.</summary>
		public bool IsValidName(string translationMemoryName, out string errorMessage)
		{
			// Names that are null, empty, all whitespace or hold any invalid file name character
			// fail here.
			if (string.IsNullOrWhiteSpace(translationMemoryName) || translationMemoryName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
			{
				errorMessage = string.Format(StringResources.InvalidPath_InvalidCharacters, Path.GetInvalidFileNameChars());
				return false;
			}

			// GetFilePath uses TranslationMemoryDirectory unchecked, so IsValid should pass before
			// this is called.
			string filePath = GetFilePath(translationMemoryName);
			if (!TranslationMemoryUtil.IsValidFileBasedTranslationMemoryPath(filePath, out errorMessage))
			{
				return false;
			}

			// An existing file is refused, so a memory is never created over one.
			if (File.Exists(filePath))
			{
				errorMessage = StringResources.FileBasedTranslationMemoryCreator_ErrorMessage_LocationIsNotValid;
				return false;
			}

			return true;
		}

		public bool IsValidCopyright(string translationMemoryCopyright, out string errorMessage)
		{
			return IsValidText(translationMemoryCopyright, out errorMessage);
		}

		public bool IsValidDescription(string translationMemoryDescription, out string errorMessage)
		{
			return IsValidText(translationMemoryDescription, out errorMessage);
		}

		/// <summary>A description or copyright: any text of printable characters.</summary>
		private static bool IsValidText(string text, out string errorMessage)
		{
			// Null text counts as empty and passes.
			foreach (char c in text ?? string.Empty)
			{
				if (char.IsControl(c) && !char.IsWhiteSpace(c))
				{
					errorMessage = string.Format(StringResources.InvalidPath_InvalidCharacters, c);
					return false;
				}
			}

			errorMessage = null;
			return true;
		}
	}
}
