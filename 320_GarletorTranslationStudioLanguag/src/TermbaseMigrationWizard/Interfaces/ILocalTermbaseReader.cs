/*
 * Reads a local termbase file into a terminology provider.
 */
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces
{
	public interface ILocalTermbaseReader
	{
		ITerminologyProvider ReadTerminologyProvider(string filePath);
	}
}
