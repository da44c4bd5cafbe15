/*
 * Wraps a file path and a FileBasedTranslationMemory opened on that path into a DrarovexTmSource,
 * as one IFileBasedTmProvider opener.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.DataProviders
{
	/// <summary>
	/// Opens a file-based translation memory of the program's own format.
	/// </summary>
	public class DrarovexFileBasedTmProvider : IFileBasedTmProvider
	{
		public IFileBasedTmSource GetFileBasedTmSource(string filePath)
		{
			// Any exception the constructor throws reaches the caller; when called through
			// AddFilesResult.Add, the file is flagged as invalid.
			return new DrarovexTmSource(filePath, new FileBasedTranslationMemory(filePath));
		}
	}
}
