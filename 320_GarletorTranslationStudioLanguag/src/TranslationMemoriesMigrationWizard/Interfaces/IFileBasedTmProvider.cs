/*
 * Opens a file-based translation memory at a path as a source.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces
{
	public interface IFileBasedTmProvider
	{
		IFileBasedTmSource GetFileBasedTmSource(string filePath);
	}
}
