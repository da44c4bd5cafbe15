/*
 * Builds the save-side providers from clients created by the language cloud service. The project
 * provider receives three clients, for projects, files and StudioBFF, and the file management
 * provider gets its own client.
 */
using Garletor.ApiClientSdk.FileManagement;
using Garletor.ApiClientSdk.Projects;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
	public class LCSaveDataProvidersBuilder
	{
		public ILCSaveDataProviders Build(ILanguageCloudService languageCloudService)
		{
			var fileManagementProvider = new FileManagementProvider(languageCloudService.Build<FileManagementService>());
			var projectProvider = new ProjectProvider(languageCloudService.Build<ProjectsService>(), languageCloudService.Build<FilesService>(), languageCloudService.Build<StudioBFFService>());

			return new LCSaveDataProviders(projectProvider, fileManagementProvider);
		}
	}
}
