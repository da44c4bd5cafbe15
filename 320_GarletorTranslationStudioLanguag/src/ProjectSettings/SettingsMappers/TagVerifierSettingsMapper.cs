/*
 * Writes the cloud project's tag verification checks into the project's tag verifier settings
 * group, which is looked up by its id string. Each check flag and its error level is set by
 * setting name. Levels pass through ToErrorLevel, which turns the cloud's severities into the
 * verifier's error levels. A project whose cloud settings have no tag verifier part is left as it
 * is. A failure while writing is logged, not thrown.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Models = Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers
{
    /// <summary>
    /// Copies the cloud's tag verification checks and their levels into the tag verifier's settings group of the project.
    /// </summary>
    internal class TagVerifierSettingsMapper : IProjectSettingsMapper
    {
        private const string TagVerifierSettingsGroupId = "SettingsTagVerifier";

        private readonly IProject _project;
        private readonly Models.ProjectSettings _projectSettings;
        private readonly ILogger _log;

        public TagVerifierSettingsMapper(IProject project, Models.ProjectSettings projectSettings, ILogger log)
        {
            _project = project;
            _projectSettings = projectSettings;
            _log = log;
        }

        public void MapProjectSettings()
        {
            var cloudSettings = _projectSettings?.TagVerifierSettings;
            // This is null when the cloud sent no project settings and also when it sent settings
            // without a tag verifier part; in both cases the project's present values stay.
            if (cloudSettings == null)
            {
                return;
            }
            try
            {
                // The settings are written one at a time. If one lookup or write throws, the
                // settings before it keep their new values and those after it keep their old ones,
                // and the catch only logs.
                var group = _project.Settings.GetSettingsGroup(TagVerifierSettingsGroupId);
                group.GetSetting<bool>("CheckForAddedTags").Value = cloudSettings.CheckForAddedTags;
                group.GetSetting<ErrorLevel>("AddedTagsErrorLevel").Value = ToErrorLevel(cloudSettings.AddedTagsErrorLevel);
                group.GetSetting<bool>("CheckForDeletedTags").Value = cloudSettings.CheckForDeletedTags;
                group.GetSetting<ErrorLevel>("DeletedTagsErrorLevel").Value = ToErrorLevel(cloudSettings.DeletedTagsErrorLevel);
                group.GetSetting<bool>("CheckForTagOrderChange").Value = cloudSettings.CheckForTagOrderChange;
                group.GetSetting<ErrorLevel>("TagOrderChangedErrorLevel").Value = ToErrorLevel(cloudSettings.TagOrderChangedErrorLevel);
                group.GetSetting<bool>("CheckSpaceAroundTags").Value = cloudSettings.CheckSpaceAroundTags;
                group.GetSetting<ErrorLevel>("SpaceAroundTagsErrorLevel").Value = ToErrorLevel(cloudSettings.SpaceAroundTagsErrorLevel);
                group.GetSetting<bool>("IgnoreFormattingTags").Value = cloudSettings.IgnoreFormattingTags;
                group.GetSetting<bool>("IgnoreLockedSegments").Value = cloudSettings.IgnoreLockedSegments;
                group.GetSetting<bool>("TreatNonBreakingSpaceAsSpace").Value = cloudSettings.IgnoreNonBreakingSpace;
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "An error occurred converting Cloud tag verifier settings");
            }
        }

        /// <summary>
        /// The cloud's info level is the verifier's information level; note, warning and error are the same.
        /// </summary>
        private static ErrorLevel ToErrorLevel(Models.Severity severity)
        {
            switch (severity)
            {
                case Models.Severity.Note:
                    return ErrorLevel.Note;
                case Models.Severity.Error:
                    return ErrorLevel.Error;
                case Models.Severity.Info:
                    return ErrorLevel.Information;
                // Warning and any other severity not matched above end up here, so every input
                // gets a level and the switch never throws.
                default:
                    return ErrorLevel.Warning;
            }
        }
    }
}
