/*
 * Copies the cloud project's segment exclusion QA settings into the project-wide
 * QAVerificationSettings group. The method returns early when there is nothing to copy. Otherwise
 * it loads the group's current values into an ExclusionsSettings object, overwrites each mapped
 * field from the cloud data and saves the object back. This mapper implements only the
 * project-level mapping.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Models = Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers.QaCheckerSettingsMappers
{
    internal class SegmentExclusionSettingsMapper : IProjectSettingsMapper
    {
        private readonly IProject _project;
        private readonly Models.ProjectSettings _projectSettings;

        public SegmentExclusionSettingsMapper(IProject project, Models.ProjectSettings projectSettings)
        {
            _project = project;
            _projectSettings = projectSettings;
        }

        public void MapProjectSettings()
        {
            if (_projectSettings?.QACheckerSettings?.ExclusionSettings == null)
            {
                return;
            }
            var exclusionCloudProject =_projectSettings.QACheckerSettings.ExclusionSettings;
            var segmentExclusionSettingsGroup = _project.Settings.GetSettingsGroup("QAVerificationSettings");
            var exclusionSettings = new ExclusionsSettings();
            // Populating from the bundle before assigning means any exclusion value not set below
            // is saved back at its stored value.
            exclusionSettings.PopulateFromSettingsBundle(segmentExclusionSettingsGroup.SettingsBundle);
            // The cloud name ExcludePerfectMatches maps to ExcludePerfectMatchSegments; the fields
            // that follow keep their names, apart from the severity.
            exclusionSettings.ExcludePerfectMatchSegments = exclusionCloudProject.ExcludePerfectMatches;
            exclusionSettings.ExcludeExactMatches = exclusionCloudProject.ExcludeExactMatches;
            exclusionSettings.ExcludeFuzzyMatches = exclusionCloudProject.ExcludeFuzzyMatches;
            exclusionSettings.ExcludeFuzzyMatchValue = exclusionCloudProject.ExcludeFuzzyMatchValue;
            exclusionSettings.ExcludeNewTrans= exclusionCloudProject.ExcludeNewTrans;
            exclusionSettings.ExcludeConfirmed = exclusionCloudProject.ExcludeConfirmed;
            exclusionSettings.ExcludeLocked = exclusionCloudProject.ExcludeLocked;
            exclusionSettings.ExcludeIdentical= exclusionCloudProject.ExcludeIdentical;
            exclusionSettings.ElementContextExclusion = exclusionCloudProject.ElementContextExclusion;
            // The context exclusion entries are copied into a new ObservableList, which replaces
            // the stored list rather than adding to it.
            exclusionSettings.ElementContextExclusionValue= new ObservableList<string>(exclusionCloudProject.ElementContextExclusionValue);
            exclusionSettings.ReportAllNonExcluded = exclusionCloudProject.ReportAllNonExcluded;
            // The severity is converted with ToQaCheckerInt before it is stored.
            exclusionSettings.ReportAllNonExcludedSeverity = exclusionCloudProject.ReportAllNonExcludedSeverity.ToQaCheckerInt();
             
            exclusionSettings.SaveToSettingsBundle(segmentExclusionSettingsGroup.SettingsBundle);
        }
    }
}
