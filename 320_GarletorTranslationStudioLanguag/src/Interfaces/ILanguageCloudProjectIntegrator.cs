using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ILanguageCloudProjectIntegrator
    {
        /// <summary>
        ///   Creates a new local project based on a remote project
        /// </summary>
        /// <param name="languageCloudProject">The remote project to create the new project from.</param>
        IProject CreateStudioProject(ProjectModelDownload languageCloudProject);

        /// <summary>
        ///   Sync languageCloudProject with its local counterpart, if any
        /// </summary>
        /// <param name="languageCloudProject">The remote project to check syncs for</param>
        void SyncStudioProject(ProjectModelDownload languageCloudProject);

        /// <summary>
        /// Updates the local counterpart of the remote project.
        /// </summary>
        void UpdateStudioProject(ProjectModelDownload languageCloudProject);

        /// <summary>
        /// The local project is identified by its GUID in string form.
        /// </summary>
        void UpdateStudioProjectSettings(string projectGuid, ProjectSettingsAndFileTypes settingsAndFileTypes);
    }
}
