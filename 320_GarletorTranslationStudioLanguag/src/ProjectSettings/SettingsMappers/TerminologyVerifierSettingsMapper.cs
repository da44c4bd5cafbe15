/*
 * Copies the terminology verifier options from a project settings model into the project's own
 * terminology verifier settings, then saves them into the project's settings bundle. The
 * constructor stores both objects, and MapProjectSettings does the whole copy in one pass.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using Garletor.Verification.TermVerifier;
using Severity = Garletor.ApiClientSdk.StudioBFF.Models.Severity;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers
{
    public class TerminologyVerifierSettingsMapper : IProjectSettingsMapper
    {
        private readonly IProject _project;
        private readonly Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings _projectSettings;

        public TerminologyVerifierSettingsMapper(IProject project, Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings projectSettings)
        {
            _project = project;
            _projectSettings = projectSettings;
        }

        public void MapProjectSettings()
        {

            // If either the settings model or its terminology section is null, the call returns
            // before anything is written to the project.
            if ((_projectSettings?.TerminologyVerifierSettings) == null)
            {
                return;
            }

            var settings = new Garletor.Verification.TermVerifier.SettingsTerminologyVerifier();
            var tvSettings = _projectSettings.TerminologyVerifierSettings;

            settings.CheckForbidden = tvSettings.CheckForbidden;
            settings.CheckNonUsage = tvSettings.CheckNonUsage;
            settings.CheckWithoutTarget = tvSettings.CheckWithoutTarget;
            settings.Enabled = tvSettings.Enabled;
            settings.EnableTwoLetterTermRecognition = tvSettings.EnableTwoLetterTermRecognition;
            settings.ExcludeExactMatch = tvSettings.ExcludeExactMatch;
            settings.ExcludeFuzzyMatch = tvSettings.ExcludeFuzzyMatch;
            settings.ExcludePerfectMatch = tvSettings.ExcludePerfectMatch;
            // Names differ between the two models here: IgnoreLockedSegments feeds
            // IgnoreLockedContent, and ExcludeFuzzyMatchDownTo feeds FuzzyValue.
            settings.IgnoreLockedContent = tvSettings.IgnoreLockedSegments;
            settings.FuzzyValue = tvSettings.ExcludeFuzzyMatchDownTo;
            // ToQaCheckerInt turns each severity into the integer form that the verifier settings
            // store.
            settings.SeverityForbidden = tvSettings.ForbiddenSeverity.ToQaCheckerInt();
            settings.SeverityNonUsage = tvSettings.NonUsageSeverity.ToQaCheckerInt();
            settings.SeverityNoTarget = tvSettings.WithoutTargetSeverity.ToQaCheckerInt();


            // Each forbidden definition is rebuilt with its attribute value first and its
            // attribute name second.
            if (tvSettings.ForbiddenDefinitions != null)
            {
                foreach (var x in tvSettings.ForbiddenDefinitions)
                {
                    ForbiddenDefinition temp = new ForbiddenDefinition(x.AttributeValue, x.AttributeName);
                    settings.ForbiddenDefValues.Add(temp);
                }
            }

            // The built settings only reach the project when this call writes them into its
            // settings bundle.
            settings.SaveToSettingsBundle(_project.Settings, null);

        }
    }
}
