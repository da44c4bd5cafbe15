/*
 * Chooses, validates and creates the alignment output folder. TryChooseNewLocation opens a folder
 * browser and reports whether a path came back. ValidateAlignmentOutputFolder rejects empty paths,
 * UNC paths and relative-looking paths before the platform path check.
 * CheckLocationPhysicallyExists creates a missing folder and logs a failure instead of throwing.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	public class LocationBrowser
	{
		public bool TryChooseNewLocation(out string newLocation)
		{
			newLocation = CommonPaths.BrowseAlignmentOutputFolder();

			// An empty or null result, as from a cancelled browse, returns false.
			return !string.IsNullOrEmpty(newLocation);
		}

		public bool ValidateAlignmentOutputFolder(string location, out string errorMessage)
		{
			if (!ValidateNotEmpty(location, out errorMessage))
				return false;
			// The UNC test runs before the single-backslash test, since '\\server' also starts
			// with '\' and would otherwise get the relative-path message.
			if (location.StartsWith(@"\\"))
			{
				errorMessage = StringResources.AlignmentWizard_OutputFolderCannotBeDirectNetwork;
				return false;
			}

			if (location.StartsWith(".") || location.StartsWith(@"\"))
			{
				errorMessage = StringResources.AlignmentWizard_OutputFolderCannotBeRelative;
				return false;
			}

			return Desktop.Platform.Validation.IsValidPath(location, out errorMessage);
		}

		private bool ValidateNotEmpty(string location, out string errorMessage)
		{
			if (string.IsNullOrEmpty(location))
			{
				errorMessage = StringResources.AlignmentWizard_NoAlignOutputFolder;
				return false;
			}

			// On success the error message is empty, never null.
			errorMessage = string.Empty;
			return true;
		}

		public bool CheckLocationPhysicallyExists(string location, ILogger logger)
		{
			if (Directory.Exists(location)) return true;

			try
			{
				Directory.CreateDirectory(location);
			}
			catch (Exception ex)
			{
				// Any exception from creating the folder is logged and turned into false.
				logger.LogError(ex, "Failed to create default Alignment Results folder");
				return false;
			}

			return true;
		}
	}
}
