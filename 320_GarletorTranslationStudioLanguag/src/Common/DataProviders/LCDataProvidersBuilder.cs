/*
 * Builds the wizard's read-side providers around a single Studio BFF client created with the
 * default configuration, so folders, file processing configurations, file type settings and
 * templates all share it. The exception parser and message service go only to the templates
 * provider, which reports cloud errors to the user.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Common.DataProviders
{
    
    public class LCDataProvidersBuilder
    {
       
        public ILCDataProviders Build(IApiClientBuilder apiClientBuilder, ICloudExceptionParser cloudExceptionParser, IMessageService messageService)
        {
            var bffService = apiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();

            var fileProcessingConfigurationProvider = new FileProcessingConfigurationProvider(bffService);

            var fileTypeSettingsProvider = new FileTypeSettingsProvider(bffService);

            var folderProvider = new FolderProvider(bffService); 
            
            var projectTemplatesProvider = new ProjectTemplatesProvider(bffService, cloudExceptionParser, messageService);

            return new LCDataProviders(folderProvider,
                fileProcessingConfigurationProvider,
                fileTypeSettingsProvider,
                projectTemplatesProvider);
        }
    }
}
