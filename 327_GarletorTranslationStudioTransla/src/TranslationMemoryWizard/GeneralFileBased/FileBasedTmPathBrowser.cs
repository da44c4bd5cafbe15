/*
 * Validates and prepares the target path for a new file-based translation memory. It reads the
 * name and folder live from the view model on each call, so results always reflect the current
 * input. The checks cover invalid characters, folder existence (creating it when missing), and an
 * existing file, asking before overwrite. GetFullPath builds the same path as the overwrite check.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Files;
using System;
using System.IO;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard.GeneralFileBased
{
	class FileBasedTmPathBrowser : IFileBasedTmPathBrowser
	{
		private readonly GeneralFileBasedViewModel _viewModel;

		public FileBasedTmPathBrowser(GeneralFileBasedViewModel vm)
		{
			_viewModel = vm;
		}

		public string Name => _viewModel.Name;

		public string Location => _viewModel.Location;

		public bool CheckTmAllowedOrOverwritten(bool allowOverwrite, out string errorMessage)
		{
			// Example: Location "C:\TMs" and Name " Legal " give "C:\TMs\Legal" plus the TM
			// extension. Name must not be null here, and the path is built outside the try block.
			var fullPath = Path.Combine(Location, Name.Trim() + CommonPaths.TranslationMemoryFileExtension);
			errorMessage = string.Empty;

			bool fileExists;
			try
			{
				// Errors from building FileInfo, such as an unsupported path format, become a
				// localized invalid-location message instead of propagating.
				var info = new FileInfo(fullPath);
				fileExists = info.Exists;
			}
			catch (Exception error)
			{
				errorMessage = string.Format(StringResources.GeneralTranslationMemoryPropertiesControl_Error_InvalidLocationWithMessage, error.Message);
				return false;
			}

			if (fileExists)
			{
				if (allowOverwrite)
				{
					// When no message service is registered, or the user answers Yes, the existing
					// file is accepted for overwriting.
					if (GlobalServices.Context.TryGetService(out IMessageService messageService) && messageService.AskYesNoQuestion(string.Format(StringResources.CreateTranslationMemoryDialog_Question_Overwrite, fullPath)) == Platform.Interfaces.UI.Buttons.No)
					{
						// An empty message with a false result signals that the user declined, not
						// a validation error.
						errorMessage = string.Empty;
						return false;
					}
				}
				else
				{
					// Without overwrite permission, any existing file blocks creation.
					errorMessage = string.Format(StringResources.CreateTranslationMemoryDialog_Warning_File_Exists, fullPath);
					return false;
				}
			}

			return string.IsNullOrEmpty(errorMessage);
		}

		public bool CheckLocationAvailability(out string errorMessage)
		{
			errorMessage = string.Empty;

			bool dirExists;
			try
			{
				// An invalid Location string is reported through the catch block rather than
				// thrown.
				var info = new DirectoryInfo(Location);
				dirExists = info.Exists;
			}
			catch (Exception error)
			{
				errorMessage = string.Format(StringResources.GeneralTranslationMemoryPropertiesControl_Error_InvalidLocationWithMessage, error.Message);
				return false;
			}

			if (!dirExists)
			{
				try
				{
					// Side effect: a missing folder is created during validation.
					Directory.CreateDirectory(Location);
				}
				catch (Exception error)
				{
					errorMessage = string.Format(StringResources.GeneralTranslationMemoryPropertiesControl_Error_FailedToCreateDirectory, error.Message);
					return false;
				}
			}

			return string.IsNullOrEmpty(errorMessage);
		}

		public bool ValidateFileNameCharacters(out string errorMessage)
		{
			// An empty or null name passes; only names that contain invalid file-name characters
			// fail.
			if (!string.IsNullOrEmpty(Name) &&
				Name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
			{
				var invalidChars = FileUtil.GetInvalidFileNameCharsString();
				errorMessage = string.Format(StringResources.GeneralTranslationMemoryPropertiesControl_Error_InvalidTmName, invalidChars);
				return false;
			}

			errorMessage = string.Empty;
			return true;
		}

		public bool ValidateFileLocationCharacters(out string errorMessage)
		{
			// Uses the path character set rather than the file-name set, so separators are allowed
			// here.
			if (!string.IsNullOrEmpty(Location) &&
				Location.IndexOfAny(Path.GetInvalidPathChars()) != -1)
			{
				var invalidChars = FileUtil.GetInvalidFilePathCharsString();
				errorMessage = string.Format(StringResources.GeneralTranslationMemoryPropertiesControl_Error_InvalidTmLocation, invalidChars);
				return false;
			}

			errorMessage = string.Empty;
			return true;
		}

		public string GetFullPath()
		{
			// Unlike CheckTmAllowedOrOverwritten, this tolerates a null Location or Name. With
			// both null, the result is just the extension.
			return Path.Combine(Location ?? string.Empty, Name?.Trim() + CommonPaths.TranslationMemoryFileExtension);
		}
	}
}
