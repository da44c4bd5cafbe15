/*
 * Validates the AutoSuggest dictionary wizard's inputs one at a time, so the wizard can report
 * what is wrong. Every check method clears its out message first, then tests its rules in a fixed
 * order and keeps the message of the first rule that fails. It returns true only when no message
 * was set. The memory check reads the memory through its facade and turns any read failure into a
 * message. MakeAutoSuggestDictionaryFileExtensionValid changes a path's extension to the one these
 * checks accept.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.TranslationMemory;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
	/// <summary>
	/// Checks what the AutoSuggest dictionary wizard is given: the memory (a file-based memory or a TMX file that can
	/// be read and holds enough units), the languages and the dictionary's file.
	/// </summary>
	public class GenerateAutoSuggestDictionaryWizardDataValidator : IGenerateAutoSuggestDictionaryWizardDataValidator
	{
		/// <summary>How many units a memory needs for its phrases to be worth suggesting.</summary>
		public const int MinimumTranslationUnitCount = 10000;

		/// <summary>
		/// Used only to test whether the dictionary's target folder exists.
		/// </summary>
		private readonly IDirectory _directory;
		private readonly ILogger<GenerateAutoSuggestDictionaryWizardDataValidator> _logger;

		public GenerateAutoSuggestDictionaryWizardDataValidator(IDirectory directory, ITranslationProviderService translationProviderService,
			ILogger<GenerateAutoSuggestDictionaryWizardDataValidator> logger)
		{
			_directory = directory;
			_logger = logger;
		}

		public string MakeAutoSuggestDictionaryFileExtensionValid(string filePath)
		{
			// ChangeExtension replaces the last extension, or adds one when there is none, so both
			// "terms.txt" and "terms" end with the dictionary extension.
			return Path.ChangeExtension(filePath, FileTypes.AutoSuggestDictionaryFileExtension);
		}

		public bool IsAutoSuggestDictionaryFileExtensionValid(string filePath)
		{
			// GetExtension returns the extension with its leading dot and the comparison ignores
			// case, so an upper-case form of the extension still passes.
			return string.Equals(Path.GetExtension(filePath), FileTypes.AutoSuggestDictionaryFileExtension, StringComparison.OrdinalIgnoreCase);
		}

		public bool IsTranslationMemoryFilePathValid(string translationMemoryFilePath, out string invalidMessage)
		{
			invalidMessage = null;
			if (string.IsNullOrEmpty(translationMemoryFilePath))
			{
				invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotSpecified;
			}
			else if (!File.Exists(translationMemoryFilePath))
			{
				invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotFound;
			}
			else if (!IsExtension(translationMemoryFilePath, ".sdltm") && !IsExtension(translationMemoryFilePath, ".tmx"))
			{
				invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotSupported;
			}

			return invalidMessage == null;
		}

		public bool IsAutoSuggestDictionaryFilePathValid(string autoSuggestDictionaryFilePath, out string invalidMessage)
		{
			invalidMessage = null;
			if (string.IsNullOrEmpty(autoSuggestDictionaryFilePath))
			{
				invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_AutoSuggestDictionaryFilePath_NotSpecified;
			}
			else if (autoSuggestDictionaryFilePath.IndexOfAny(Path.GetInvalidPathChars()) >= 0
				|| !_directory.Exists(Path.GetDirectoryName(Path.GetFullPath(autoSuggestDictionaryFilePath))))
			{
				invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_AutoSuggestDictionaryFilePath_NotFound;
			}

			return invalidMessage == null;
		}

		public bool IsTranslationMemoryValid(ITranslationMemoryFacade translationMemory, out string invalidMessage)
		{
			invalidMessage = null;
			try
			{
				// Reading these properties can fail, for example on a file that cannot be opened.
				// Any exception lands in the catch below, is logged with the file path, and
				// becomes the CannotRead message.
				if (translationMemory.SourceLanguage == null)
				{
					invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemory_CannotReadSourceCulture;
				}
				else if (translationMemory.TargetLanguage == null)
				{
					invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemory_CannotReadTargetCultures;
				}
				else if (translationMemory.TranslationUnitCount < MinimumTranslationUnitCount)
				{
					invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemory_TooSmall;
				}
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "The translation memory {0} cannot be read.", translationMemory.TranslationMemoryFilePath);
				invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemory_CannotRead;
			}

			return invalidMessage == null;
		}

		public bool AreSourceAndTargetLanguagesValid(Language sourceLanguage, Language targetLanguage, out string invalidMessage)
		{
			invalidMessage = null;
			if (sourceLanguage == null)
			{
				invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemory_CannotReadSourceCulture;
			}
			else if (targetLanguage == null)
			{
				invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemory_CannotReadTargetCultures;
			}
			else if (string.Equals(sourceLanguage.IsoAbbreviation, targetLanguage.IsoAbbreviation, StringComparison.OrdinalIgnoreCase))
			{
				invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizard_SameSourceTargetLanguage;
			}

			return invalidMessage == null;
		}

		/// <summary>
		/// Shared by the memory path check to accept either of its two file types without regard to
		/// case.
		/// </summary>
		private static bool IsExtension(string filePath, string extension)
		{
			return string.Equals(Path.GetExtension(filePath), extension, StringComparison.OrdinalIgnoreCase);
		}
	}
}
