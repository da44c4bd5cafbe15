/*
 * Copies the punctuation QA checker settings received from the cloud into a local settings bundle,
 * either the project-wide one or that of a single language direction. Both public entry points
 * return early when the cloud object holds no punctuation settings; otherwise they hand the target
 * bundle to SaveSettings. SaveSettings loads the current values of the QAVerificationSettings
 * group, lets PopulateSettings overwrite the mapped fields and writes the result back.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Models = Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using Garletor.Verification.QAChecker.Settings;
using PunctuationSettings = Garletor.Verification.QAChecker.Settings.PunctuationSettings;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers.QaCheckerSettingsMappers
{
    /// <summary>
    /// Holds the project and its cloud settings from construction, so MapProjectSettings needs no
    /// arguments. MapLanguageDirectionSettings gets both sides of each direction from its caller.
    /// </summary>
    internal class PunctuationSettingsMapper : IProjectSettingsMapper, ILanguageDirectionSettingsMapper
    {
        private readonly IProject _project;
        private readonly Models.ProjectSettings _projectSettings;

        public PunctuationSettingsMapper(IProject project, Models.ProjectSettings projectSettings)
        {
            _project = project;
            _projectSettings = projectSettings;
        }

        public void MapLanguageDirectionSettings(ILanguageDirection projectLanguageDirection, ProjectLanguageDirection cloudProjectLanguageDirection)
        {
            // When this direction has no punctuation settings, its bundle is left untouched rather
            // than reset.
            if (cloudProjectLanguageDirection.QACheckerSettings?.PunctuationSettings == null)
            {
                return;
            }
            var settingsBundle = projectLanguageDirection.Settings;
            SaveSettings(settingsBundle, cloudProjectLanguageDirection.QACheckerSettings.PunctuationSettings);
        }

        public void MapProjectSettings()
        {
            // A null settings object, a null QA checker part or null punctuation settings each end
            // the call with the project bundle unchanged.
            if (_projectSettings?.QACheckerSettings?.PunctuationSettings == null)
            {
                return;
            }
            var settingsBundle = _project.Settings;
            SaveSettings(settingsBundle, _projectSettings.QACheckerSettings.PunctuationSettings);
        }

        private void SaveSettings(Core.Settings.ISettingsBundle settingsBundle, Models.PunctuationSettings lcQAPunctuationSettings)
        {
            // Because the existing group values are loaded first, any punctuation setting that
            // PopulateSettings does not assign keeps what the bundle already held instead of
            // taking a fresh object's value.
            var settingsGroup = settingsBundle.GetSettingsGroup("QAVerificationSettings");
            var punctuationSettings = new PunctuationSettings();
            punctuationSettings.PopulateFromSettingsBundle(settingsGroup.SettingsBundle);
            PopulateSettings(lcQAPunctuationSettings, punctuationSettings);
            // Only this call writes the mapped values back, so an exception in PopulateSettings
            // means none of them are saved.
            punctuationSettings.SaveToSettingsBundle(settingsGroup.SettingsBundle);
        }

        private void PopulateSettings(Models.PunctuationSettings lcQAPunctuationSettings, PunctuationSettings punctuationSettings)
        {
            // Most fields copy across under the same name. The French spaces, three dots and extra
            // end space flags change name on the way, and every severity is converted by
            // ToQaCheckerInt before it is stored.
            punctuationSettings.CheckPunctuationDifferences = lcQAPunctuationSettings.CheckPunctuationDifferences;
            punctuationSettings.CheckSpanishPunctuation = lcQAPunctuationSettings.CheckSpanishPunctuation;
            punctuationSettings.CheckPunctuationSpace = lcQAPunctuationSettings.CheckPunctuationSpace;
            punctuationSettings.PunctuationSpaceCharsValue = lcQAPunctuationSettings.PunctuationSpaceCharsValue;
            punctuationSettings.PunctuationSpacesFrench = lcQAPunctuationSettings.CheckPunctuationSpacesFrench;
            punctuationSettings.CheckMultipleSpaces = lcQAPunctuationSettings.CheckMultipleSpaces;
            punctuationSettings.CheckMultipleDots = lcQAPunctuationSettings.CheckMultipleDots;
            punctuationSettings.Ignore3Dots = lcQAPunctuationSettings.IgnoreThreeDots;
            punctuationSettings.ExtraEndSpace = lcQAPunctuationSettings.CheckExtraEndSpace;
            punctuationSettings.CheckInitialCaps = lcQAPunctuationSettings.CheckInitialCaps;
            punctuationSettings.CheckGlobalCaps = lcQAPunctuationSettings.CheckGlobalCaps;
            punctuationSettings.CheckBrackets = lcQAPunctuationSettings.CheckBrackets;
            punctuationSettings.CheckPunctuationDiffSeverity = lcQAPunctuationSettings.CheckPunctuationDiffSeverity.ToQaCheckerInt();
            punctuationSettings.CheckSpanishPuncSeverity = lcQAPunctuationSettings.CheckSpanishPuncSeverity.ToQaCheckerInt();
            punctuationSettings.CheckPunctuationSpaceSeverity = lcQAPunctuationSettings.CheckPunctuationSpaceSeverity.ToQaCheckerInt();
            punctuationSettings.CheckMultipleSpaceSeverity = lcQAPunctuationSettings.CheckMultipleSpaceSeverity.ToQaCheckerInt();
            punctuationSettings.CheckMultipleDotSeverity = lcQAPunctuationSettings.CheckMultipleDotSeverity.ToQaCheckerInt();
            punctuationSettings.CheckExtraEndSpaceSeverity = lcQAPunctuationSettings.CheckExtraEndSpaceSeverity.ToQaCheckerInt();
            punctuationSettings.CheckInitialCapsSeverity = lcQAPunctuationSettings.CheckInitialCapsSeverity.ToQaCheckerInt();
            punctuationSettings.CheckGlobalCapsSeverity = lcQAPunctuationSettings.CheckGlobalCapsSeverity.ToQaCheckerInt();
            punctuationSettings.CheckBracketsSeverity = lcQAPunctuationSettings.CheckBracketsSeverity.ToQaCheckerInt();
        }
    }
}
