/*
 * Sets whether source editing is allowed in the local project from the general settings of the
 * cloud project.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers
{
    internal class SourceControlSettingsMapper : IProjectSettingsMapper
    {
        private readonly IProject _project;
        private readonly Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings _projectSettings;
        public SourceControlSettingsMapper(IProject project, Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings projectSettings)
        {
            _project = project;
            _projectSettings = projectSettings;
        }

        public void MapProjectSettings()
        {
            // Missing project settings or general settings make the call return early, leaving the
            // local flag unchanged rather than resetting it to false.
            if (_projectSettings?.GeneralSettings == null)
            {
                return;
            }

            var sourceContentSettings = _project.Settings.GetSettingsGroup<SourceContentSettings>();
            // Straight copy of the boolean: true in the cloud general settings enables source
            // editing locally, and false disables it.
            sourceContentSettings.AllowSourceEditing = _projectSettings.GeneralSettings.IsSourceEditingAllowed;
        }
    }
}
