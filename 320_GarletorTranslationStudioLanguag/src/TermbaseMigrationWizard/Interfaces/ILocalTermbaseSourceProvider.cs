/*
 * Loads termbase sources from file names, reporting through AddFilesResult, and removes a path
 * with a bool result.
 */
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Helpers;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces
{
	public interface ILocalTermbaseSourceProvider
	{
		AddFilesResult<ILocalTermbaseSource> GetLocalTermbases(List<string> fileNames);
		bool RemoveTermbasePath(string filePath);
	}
}
