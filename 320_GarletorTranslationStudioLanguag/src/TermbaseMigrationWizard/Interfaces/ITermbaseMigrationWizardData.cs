/*
 * Wizard data for termbase migration, exposing the migration state, a URI helper, an API client
 * builder, and path and directory wrappers, all read-only.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces
{
	public interface ITermbaseMigrationWizardData : IWizardData
	{
		ITermbaseMigration TermbaseMigration { get; }
		ILanguageCloudUriHelper UriHelper { get; }
		IApiClientBuilder ApiClientBuilder { get; }
		IPath PathWrapper { get; }
		IDirectory DirectoryWrapper { get; }
	}
}
