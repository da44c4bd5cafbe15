/*
 * Opens a local termbase file as a source and checks the file against a size limit.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces
{
	public interface ILocalTermbaseProvider
	{
		ILocalTermbaseSource GetLocalTbSource(string filePath);

		bool FileExceedsMaxSize(string filePath);
	}
}
