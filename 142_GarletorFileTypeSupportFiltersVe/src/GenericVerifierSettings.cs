using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier
{
    /// <summary>
    /// The settings of the generic tag verifier: which tag checks run, and the level each one reports at. They are kept
    /// in the settings group of the file type configuration.
    /// </summary>
    public class GenericVerifierSettings : FileTypeSettingsBase
    {
        private const string SettingVerificationEnabled = "VerificationEnabled";
        private const string SettingCheckForAddedTags = "CheckForAddedTags";
        private const string SettingAddedTagsErrorLevel = "AddedTagsErrorLevel";
        private const string SettingCheckForDeletedTags = "CheckForDeletedTags";
        private const string SettingDeletedTagsErrorLevel = "DeletedTagsErrorLevel";
        private const string SettingCheckForTagOrderChange = "CheckForTagOrderChange";
        private const string SettingTagOrderChangedErrorLevel = "TagOrderChangedErrorLevel";
        private const string SettingReportGhostTags = "ReportGhostTags";
        private const string SettingGhostTagErrorLevel = "GhostTagErrorLevel";
        private const string SettingCheckSpaceAroundTags = "CheckSpaceAroundTags";
        private const string SettingSpaceAroundTagsErrorLevel = "SpaceAroundTagsErrorLevel";
        private const string SettingIgnoreFormattingTags = "IgnoreFormattingTags";
        private const string SettingIgnoreLockedSegments = "IgnoreLockedSegments";
        private const string SettingTreatNonBreakingSpaceAsSpace = "TreatNonBreakingSpaceAsSpace";

        private const bool DefaultVerificationEnabled = true;
        private const bool DefaultCheck = true;
        private const ErrorLevel DefaultErrorLevel = ErrorLevel.Warning;
        private const bool DefaultIgnore = false;

        public GenericVerifierSettings()
        {
            ResetToDefaults();
        }

        public bool VerificationEnabled { get; set; }

        public bool CheckForAddedTags { get; set; }

        public ErrorLevel AddedTagsErrorLevel { get; set; }

        public bool CheckForDeletedTags { get; set; }

        public ErrorLevel DeletedTagsErrorLevel { get; set; }

        public bool CheckForTagOrderChange { get; set; }

        public ErrorLevel TagOrderChangedErrorLevel { get; set; }

        public bool ReportGhostTags { get; set; }

        public ErrorLevel GhostTagErrorLevel { get; set; }

        public bool CheckSpaceAroundTags { get; set; }

        public ErrorLevel SpaceAroundTagsErrorLevel { get; set; }

        public bool IgnoreFormattingTags { get; set; }

        public bool IgnoreLockedSegments { get; set; }

        public bool TreatNonBreakingSpaceAsSpace { get; set; }

        public override void ResetToDefaults()
        {
            VerificationEnabled = DefaultVerificationEnabled;
            CheckForAddedTags = DefaultCheck;
            AddedTagsErrorLevel = DefaultErrorLevel;
            CheckForDeletedTags = DefaultCheck;
            DeletedTagsErrorLevel = DefaultErrorLevel;
            CheckForTagOrderChange = DefaultCheck;
            TagOrderChangedErrorLevel = DefaultErrorLevel;
            ReportGhostTags = DefaultCheck;
            GhostTagErrorLevel = DefaultErrorLevel;
            CheckSpaceAroundTags = DefaultCheck;
            SpaceAroundTagsErrorLevel = DefaultErrorLevel;
            IgnoreFormattingTags = DefaultIgnore;
            IgnoreLockedSegments = DefaultIgnore;
            TreatNonBreakingSpaceAsSpace = DefaultIgnore;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            VerificationEnabled = GetSettingFromSettingsGroup(group, SettingVerificationEnabled, DefaultVerificationEnabled);
            CheckForAddedTags = GetSettingFromSettingsGroup(group, SettingCheckForAddedTags, DefaultCheck);
            AddedTagsErrorLevel = GetSettingFromSettingsGroup(group, SettingAddedTagsErrorLevel, DefaultErrorLevel);
            CheckForDeletedTags = GetSettingFromSettingsGroup(group, SettingCheckForDeletedTags, DefaultCheck);
            DeletedTagsErrorLevel = GetSettingFromSettingsGroup(group, SettingDeletedTagsErrorLevel, DefaultErrorLevel);
            CheckForTagOrderChange = GetSettingFromSettingsGroup(group, SettingCheckForTagOrderChange, DefaultCheck);
            TagOrderChangedErrorLevel = GetSettingFromSettingsGroup(group, SettingTagOrderChangedErrorLevel, DefaultErrorLevel);
            ReportGhostTags = GetSettingFromSettingsGroup(group, SettingReportGhostTags, DefaultCheck);
            GhostTagErrorLevel = GetSettingFromSettingsGroup(group, SettingGhostTagErrorLevel, DefaultErrorLevel);
            CheckSpaceAroundTags = GetSettingFromSettingsGroup(group, SettingCheckSpaceAroundTags, DefaultCheck);
            SpaceAroundTagsErrorLevel = GetSettingFromSettingsGroup(group, SettingSpaceAroundTagsErrorLevel, DefaultErrorLevel);
            IgnoreFormattingTags = GetSettingFromSettingsGroup(group, SettingIgnoreFormattingTags, DefaultIgnore);
            IgnoreLockedSegments = GetSettingFromSettingsGroup(group, SettingIgnoreLockedSegments, DefaultIgnore);
            TreatNonBreakingSpaceAsSpace = GetSettingFromSettingsGroup(group, SettingTreatNonBreakingSpaceAsSpace, DefaultIgnore);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingVerificationEnabled, VerificationEnabled, DefaultVerificationEnabled);
            UpdateSettingInSettingsGroup(group, SettingCheckForAddedTags, CheckForAddedTags, DefaultCheck);
            UpdateSettingInSettingsGroup(group, SettingAddedTagsErrorLevel, AddedTagsErrorLevel, DefaultErrorLevel);
            UpdateSettingInSettingsGroup(group, SettingCheckForDeletedTags, CheckForDeletedTags, DefaultCheck);
            UpdateSettingInSettingsGroup(group, SettingDeletedTagsErrorLevel, DeletedTagsErrorLevel, DefaultErrorLevel);
            UpdateSettingInSettingsGroup(group, SettingCheckForTagOrderChange, CheckForTagOrderChange, DefaultCheck);
            UpdateSettingInSettingsGroup(group, SettingTagOrderChangedErrorLevel, TagOrderChangedErrorLevel, DefaultErrorLevel);
            UpdateSettingInSettingsGroup(group, SettingReportGhostTags, ReportGhostTags, DefaultCheck);
            UpdateSettingInSettingsGroup(group, SettingGhostTagErrorLevel, GhostTagErrorLevel, DefaultErrorLevel);
            UpdateSettingInSettingsGroup(group, SettingCheckSpaceAroundTags, CheckSpaceAroundTags, DefaultCheck);
            UpdateSettingInSettingsGroup(group, SettingSpaceAroundTagsErrorLevel, SpaceAroundTagsErrorLevel, DefaultErrorLevel);
            UpdateSettingInSettingsGroup(group, SettingIgnoreFormattingTags, IgnoreFormattingTags, DefaultIgnore);
            UpdateSettingInSettingsGroup(group, SettingIgnoreLockedSegments, IgnoreLockedSegments, DefaultIgnore);
            UpdateSettingInSettingsGroup(group, SettingTreatNonBreakingSpaceAsSpace, TreatNonBreakingSpaceAsSpace, DefaultIgnore);
        }
    }
}
