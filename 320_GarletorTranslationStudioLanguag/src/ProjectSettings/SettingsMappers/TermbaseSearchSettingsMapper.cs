/*
 * Copies two term recognition switches, overlapping terms and two-letter term recognition, from
 * the cloud project's lookup terms settings into the local project.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers
{
    public class TermbaseSearchSettingsMapper : IProjectSettingsMapper
    {
        private readonly IProject _project;
        private readonly Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings _projectSettings;

        public TermbaseSearchSettingsMapper(IProject project,
            Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings projectSettings)
        {
            _project = project;
            _projectSettings = projectSettings;
        }
        public void MapProjectSettings()
        {
            // Any missing input makes the call a no-op, so both local switches keep their current
            // values instead of being reset.
            if (_project == null || _projectSettings == null || _projectSettings.LookupTermsSettings == null) return;

            var termRecognitionSettings = _project.Settings.GetSettingsGroup<TermRecognitionSettings>();
            // Each switch is written through its setting's Value, which leaves the rest of the
            // term recognition group untouched.
            termRecognitionSettings.AllowOverlappingTerms.Value = _projectSettings.LookupTermsSettings.AllowOverlappingTerms;
            termRecognitionSettings.EnableTwoLetterTermRecognition.Value = _projectSettings.LookupTermsSettings.RecognizeTwoLetterTerms;
        }
    }
}
