/*
 * Transfers the cloud project's segment verification QA options to the project-wide
 * QAVerificationSettings group. Nothing happens when the cloud settings, their QA checker part or
 * the segment verification part is null. Otherwise the current group values are loaded into a
 * SegmentVerificationSettings object, every field the cloud supplies overwrites its local
 * counterpart, and the object is saved back. Settings outside this mapping therefore keep their
 * stored values.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Models = Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using Garletor.Verification.QAChecker.Settings;
using SegmentVerificationSettings = Garletor.Verification.QAChecker.Settings.SegmentVerificationSettings;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers.QaCheckerSettingsMappers
{
    internal class SegmentVerificationSettingsMapper : IProjectSettingsMapper
    {
        private readonly IProject _project;
        private readonly Models.ProjectSettings _projectSettings;

        public SegmentVerificationSettingsMapper(IProject project, Models.ProjectSettings projectSettings)
        {
            _project = project;
            _projectSettings = projectSettings;
        }

        public void MapProjectSettings()
        {
            if (_projectSettings?.QACheckerSettings?.SegmentVerificationSettings == null)
            {
                return;
            }
            // runBeforeConfirming is the cloud segment verification object that every assignment
            // below reads from.
            var runBeforeConfirming = _projectSettings.QACheckerSettings.SegmentVerificationSettings;
            var segmentVerificationSettingsGroup = _project.Settings.GetSettingsGroup("QAVerificationSettings");
            var segmentSettings = new SegmentVerificationSettings();
            // Because the bundle is loaded first, values this method does not assign are saved
            // back as they were read, not as a fresh object's values.
            segmentSettings.PopulateFromSettingsBundle(segmentVerificationSettingsGroup.SettingsBundle);
            segmentSettings.CheckUntranslatedSegments = runBeforeConfirming.CheckUntranslatedSegments;
            // Each check flag is paired with its severity, and each severity goes through
            // ToQaCheckerInt before it is stored.
            segmentSettings.CheckUntranslatedSeverity = runBeforeConfirming.CheckUntranslatedSeverity.ToQaCheckerInt();
            segmentSettings.CheckIdenticalSegments = runBeforeConfirming.CheckIdenticalSegments;
            segmentSettings.CheckIdenticalSegmentsSeverity = runBeforeConfirming.CheckIdenticalSegmentsSeverity.ToQaCheckerInt();
            segmentSettings.CheckForbiddenChar = runBeforeConfirming.CheckForbiddenChar;
            segmentSettings.ForbiddenCharsValue = runBeforeConfirming.ForbiddenCharsValue;
            segmentSettings.ForbiddenCharsSeverity = runBeforeConfirming.ForbiddenCharsSeverity.ToQaCheckerInt();
            segmentSettings.CheckTargetShorter = runBeforeConfirming.CheckTargetShorter;
            segmentSettings.CheckTargetShorterSeverity = runBeforeConfirming.CheckTargetShorterSeverity.ToQaCheckerInt();
            segmentSettings.CheckTargetLonger = runBeforeConfirming.CheckTargetLonger;
            segmentSettings.CheckTargetLongerSeverity = runBeforeConfirming.CheckTargetLongerSeverity.ToQaCheckerInt();
            // The shorter and longer values are copied as given, and DiffUnitWord is copied beside
            // them without any conversion.
            segmentSettings.ShorterByValue = runBeforeConfirming.ShorterByValue;
            segmentSettings.LongerByValue = runBeforeConfirming.LongerByValue;
            segmentSettings.IdenticalSegmentsIgnoreCase = runBeforeConfirming.IdenticalSegmentsIgnoreCase;
            segmentSettings.IdenticalSegmentsIgnoreTags = runBeforeConfirming.IdenticalSegmentsIgnoreTags;
            segmentSettings.MinimalWordCountValue = runBeforeConfirming.MinimalWordCountValue;
            segmentSettings.DiffUnitWord = runBeforeConfirming.DiffUnitWord;
            // Only this call writes to the bundle, so a failure in any assignment above leaves the
            // bundle without the new values.
            segmentSettings.SaveToSettingsBundle(segmentVerificationSettingsGroup.SettingsBundle);
        }
    }
}
