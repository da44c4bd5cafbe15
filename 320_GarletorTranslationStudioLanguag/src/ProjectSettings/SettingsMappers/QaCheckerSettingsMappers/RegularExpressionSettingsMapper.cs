/*
 * Maps the cloud regular-expression QA checks onto a local settings bundle, at project level or
 * for one language direction. Both entry points return early when the cloud side has no such
 * settings. Otherwise they go through SaveSettings, which reads the current QAVerificationSettings
 * group, overwrites the severity, the enable flag and the rule list, and saves the group. Each
 * cloud rule becomes a local RegExRule, with its condition text parsed into RegExConditionTypes.
 */
using System;
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Models = Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using Garletor.Verification.QAChecker;
using Garletor.Verification.QAChecker.RegEx;
using Garletor.Verification.QAChecker.Settings;
using RegExRule = Garletor.Verification.QAChecker.RegEx.RegExRule;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers.QaCheckerSettingsMappers
{
    internal class RegularExpressionSettingsMapper : IProjectSettingsMapper, ILanguageDirectionSettingsMapper
    {
        private readonly IProject _project;
        private readonly Models.ProjectSettings _projectSettings;

        public RegularExpressionSettingsMapper(IProject project, Models.ProjectSettings projectSettings)
        {
            _project = project;
            _projectSettings = projectSettings;
        }

        public void MapProjectSettings()
        {
            // The project-level cloud property is RegularExpresions, while the direction-level one
            // is RegularExpressionsSettings. Both are passed to SaveSettings as RegularExpresions.
            if (_projectSettings?.QACheckerSettings?.RegularExpresions == null)
            {
                return;
            }
            var settingsBundle = _project.Settings;
            SaveSettings(settingsBundle, _projectSettings.QACheckerSettings.RegularExpresions);
        }

        public void MapLanguageDirectionSettings(ILanguageDirection projectLanguageDirection, ProjectLanguageDirection cloudProjectLanguageDirection)
        {
            // A null cloud direction also returns early here, as does a direction without QA
            // checker or regex settings.
            if (cloudProjectLanguageDirection?.QACheckerSettings?.RegularExpressionsSettings == null)
            {
                return;
            }
            var settingsBundle = projectLanguageDirection.Settings;
            SaveSettings(settingsBundle, cloudProjectLanguageDirection.QACheckerSettings.RegularExpressionsSettings);
        }

        private void SaveSettings(Core.Settings.ISettingsBundle settingsBundle, RegularExpresions lcQARegExSettings)
        {
            var settingsGroup = settingsBundle.GetSettingsGroup("QAVerificationSettings");
            var regExSettings = new RegExSettings();
            regExSettings.PopulateFromSettingsBundle(settingsGroup.SettingsBundle);
            PopulateSettings(lcQARegExSettings, regExSettings);
            regExSettings.SaveToSettingsBundle(settingsGroup.SettingsBundle);
        }

        private void PopulateSettings(RegularExpresions lcQARegExSettings, RegExSettings regularExpresionsSettings)
        {
            regularExpresionsSettings.RegExSeverity = lcQARegExSettings.RegExSeverity.ToQaCheckerInt();
            regularExpresionsSettings.CheckRegEx = lcQARegExSettings.CheckRegEx;
            // The rule list is replaced, not merged, so rules already in the bundle are dropped in
            // favour of the cloud list.
            regularExpresionsSettings.RegExRules = GetRegExRule(lcQARegExSettings.RegExList);
        }

        private CustomObservableList<RegExRule> GetRegExRule(List<Models.RegExRule> regExFields)
        {
            var regExRules = new CustomObservableList<RegExRule>();
            // A null cloud list yields an empty list, which still overwrites and so clears any
            // stored rules.
            if (regExFields != null)
            {
                foreach (var field in regExFields)
                {
                    // Enum.Parse here is case-sensitive. It throws when Conditions is null or
                    // names no RegExConditionTypes member, which stops the mapping before this
                    // bundle is saved.
                    var regExRule = new RegExRule(field.Description, field.RegexSource, field.RegexTarget, (RegExConditionTypes)Enum.Parse(typeof(RegExConditionTypes), field.Conditions), field.IgnoreCase);
                    regExRules.Add(regExRule);
                }
            }

            return regExRules;
        }
    }
}
