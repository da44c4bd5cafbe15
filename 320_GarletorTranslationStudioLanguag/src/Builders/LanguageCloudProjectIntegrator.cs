using System;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Project = Garletor.ProjectApi.Implementation.Project;

namespace Garletor.TranslationStudio.LanguageCloud.Builders
{
    /// <summary>
    /// Joins the cloud's projects to the program's projects: a cloud project becomes a local project of the same id,
    /// made once (a second download updates the one there) over the cloud project template in the default project
    /// templates folder.
    /// </summary>
    public class LanguageCloudProjectIntegrator : ILanguageCloudProjectIntegrator
    {
        private readonly IProjectsProvider _projectsProvider;
        private readonly ILanguageCloudProjectBuilder _projectBuilder;

        public LanguageCloudProjectIntegrator(IProjectsProvider projectsProvider, ILanguageCloudProjectBuilder projectBuilder)
        {
            _projectsProvider = projectsProvider;
            _projectBuilder = projectBuilder;
        }

        public IProject CreateStudioProject(ProjectModelDownload languageCloudProject)
        {
            var existing = GetLocalProject(languageCloudProject.Id);
            if (existing != null)
            {
                _projectBuilder.UpdateProject(languageCloudProject);
                return existing;
            }
            return _projectBuilder.CreateProject(CommonPaths.DefaultProjectTemplatesLocation, languageCloudProject);
        }

        /// <summary>
        /// A cloud project with no local counterpart is left alone: the user has not downloaded it.
        /// </summary>
        public void SyncStudioProject(ProjectModelDownload languageCloudProject)
        {
            if (GetLocalProject(languageCloudProject.Id) != null)
            {
                _projectBuilder.SyncProject(languageCloudProject);
            }
        }

        public void UpdateStudioProject(ProjectModelDownload languageCloudProject)
        {
            if (GetLocalProject(languageCloudProject.Id) != null)
            {
                _projectBuilder.UpdateProject(languageCloudProject);
            }
        }

        public void UpdateStudioProjectSettings(string projectGuid, ProjectSettingsAndFileTypes settingsAndFileTypes)
        {
            if (GetLocalProject(projectGuid) is Project project)
            {
                _projectBuilder.UpdateProjectSettings(project, settingsAndFileTypes);
                project.Save();
            }
        }

        private IProject GetLocalProject(string id)
        {
            return Guid.TryParse(id, out var guid) ? _projectsProvider.GetProject(guid) : null;
        }
    }
}
