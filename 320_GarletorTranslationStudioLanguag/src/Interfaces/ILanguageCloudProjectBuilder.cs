/*
 * Turns a downloaded cloud project model into a local project: creates it from a default template
 * location, syncs or updates an existing one, and applies settings.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Project = Garletor.ProjectApi.Implementation.Project;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ILanguageCloudProjectBuilder
    {
        IProject CreateProject(string defaultTemplateLocation, ProjectModelDownload languageCloudProject);
        void SyncProject(ProjectModelDownload languageCloudProject);
        void UpdateProject(ProjectModelDownload languageCloudProject);
        /// <summary>
        /// Takes the concrete Project implementation through the alias, not IProject, together with
        /// the settings and file types to apply.
        /// </summary>
        void UpdateProjectSettings(Project localProject,
                                   ProjectSettingsAndFileTypes settingsAndFileTypes);
    }
}
