/*
 * Loads file-based TM sources asynchronously from file names, reporting through AddFilesResult,
 * and removes a path with a bool result.
 */
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Helpers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces
{
	public interface IFileBasedTmSourceProvider
	{
		Task<AddFilesResult<IFileBasedTmSource>> GetFileBasedTms(List<string> fileNames);
		bool RemoveTranslationMemoryPath(string filePath);
	}
}
