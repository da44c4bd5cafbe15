/*
 * Creates each read-side provider from service clients built by the language cloud service and
 * bundles them into one LCDataProviders. A single StudioBFFService client is built once and shared
 * by the file processing configuration provider and the project templates provider, while the
 * other three providers each get their own client. The exception parser and message service are
 * passed only to the project templates provider.
 */
using Garletor.ApiClientSdk.Customers;
using Garletor.ApiClientSdk.FileTypeSettings;
using Garletor.ApiClientSdk.Folders;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchService.Common;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
	public class LCDataProvidersBuilder
	{
		public ILCDataProviders Build(ILanguageCloudService languageCloudService, ICloudExceptionParser cloudExceptionParser, IMessageService messageService)
		{
			var studioBFFService = languageCloudService.Build<StudioBFFService>();
			var fileProcessingConfigurationProvider = new FileProcessingConfigurationProvider(studioBFFService);
			var fileTypeSettingProvider = new FileTypeSettingsProvider(languageCloudService.Build<FileTypeSettingsService>());
			var customerProvider = new CustomerProvider(languageCloudService.Build<CustomerService>());
			var folderProvider = new FolderProvider(languageCloudService.Build<FolderService>());
			var projectTemplatesProvider = new ProjectTemplatesProvider(studioBFFService, cloudExceptionParser, messageService);

			return new LCDataProviders(customerProvider, folderProvider, fileProcessingConfigurationProvider, fileTypeSettingProvider, projectTemplatesProvider);
		}
	}
}
