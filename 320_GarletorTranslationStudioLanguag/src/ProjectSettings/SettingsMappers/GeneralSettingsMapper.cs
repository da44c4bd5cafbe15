using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers
{
    /// <summary>
    /// Marks the project as a cloud project of its account: the account id goes first, since the termbase and TQA
    /// mappers after it read it.
    /// </summary>
    internal class GeneralSettingsMapper : IProjectSettingsMapper
    {
        private const string CloudProjectOrigin = "LC project";

        private readonly IProject _project;
        private readonly ProjectModelDownload _languageCloudProject;
        private readonly ILanguageCloudService _languageCloudService;

        public GeneralSettingsMapper(IProject project, ProjectModelDownload languageCloudProject, ILanguageCloudService languageCloudService)
        {
            _project = project;
            _languageCloudProject = languageCloudProject;
            _languageCloudService = languageCloudService;
        }

        public void MapProjectSettings()
        {
            var settings = _project.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.ProjectSettings.ProjectSettings>();
            // A project the cloud sends without its account is one of the account the user is signed in to.
            settings.AccountId = string.IsNullOrEmpty(_languageCloudProject.AccountId)
                ? _languageCloudService?.SelectedAccount?.Id
                : _languageCloudProject.AccountId;
            settings.ProjectOrigin = CloudProjectOrigin;
        }
    }
}
