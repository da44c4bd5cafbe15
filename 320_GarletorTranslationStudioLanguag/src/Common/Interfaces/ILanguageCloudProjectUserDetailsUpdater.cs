/*
 * Updates a project with user ids gathered by a document users collector, using the service client
 * and logger passed in on each call.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface ILanguageCloudProjectUserDetailsUpdater
    {
        void UpdateProjectWithDocumentUserIds(ProjectApi.IProject project, IDocumentUsersCollector documentUserCollector,
                                              IStudioBFFService studioBFFService, ILogger log);
    }
}
