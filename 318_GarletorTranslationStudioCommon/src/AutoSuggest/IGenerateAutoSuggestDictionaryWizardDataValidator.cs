/*
 * Validation rules for the AutoSuggest dictionary wizard, covering file paths, the dictionary file
 * extension, the chosen translation memory and the source and target languages.
 */
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
	public interface IGenerateAutoSuggestDictionaryWizardDataValidator
	{
		string MakeAutoSuggestDictionaryFileExtensionValid(string filePath);

		/// <summary>
		/// Each bool method with an out string pairs a pass or fail result with a message. The
		/// extension check has no message; a separate Make method returns a path string instead.
		/// </summary>
		bool IsTranslationMemoryFilePathValid(string translationMemoryFilePath, out string invalidMessage);

		bool IsAutoSuggestDictionaryFilePathValid(string autoSuggestDictionaryFilePath, out string invalidMessage);

		bool IsAutoSuggestDictionaryFileExtensionValid(string filePath);

		bool IsTranslationMemoryValid(ITranslationMemoryFacade translationMemory, out string invalidMessage);

		bool AreSourceAndTargetLanguagesValid(Language sourceLanguage, Language targetLanguage, out string invalidMessage);
	}
}
