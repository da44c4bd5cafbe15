/*
 * Internal factory that builds a task importer from an open-task identifier, the studio window,
 * the project management service and the service client.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Services;
using Garletor.TranslationStudio.LanguageCloud.Startup;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    internal interface ILanguageCloudTaskImporterBuilder
    {
        LanguageCloudTaskImporter BuildLanguageCLoudTaskImporter(OpenTaskIdentifier openTaskIdentifier,
            IStudioWindow window, IProjectManagementService projectManagementService, IStudioBFFService bffService);
    }
}
