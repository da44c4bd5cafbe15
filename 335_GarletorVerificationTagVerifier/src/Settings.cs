/*
 * Exposes each tag verifier option as a typed Setting that is read from the group by its string
 * id. GetDefaultValue supplies the defaults. The five checks default to on, their five report
 * levels to Warning, and the five remaining flags to off. ResetToDefaults passes the call on to
 * the base Reset.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Verification.TagVerifier
{
    /// <summary>
    /// The tag verifier's settings group: which tag checks run, the level each one reports at, and what the checks
    /// leave out. Kept in the group <see cref="SettingsConstants.TagVerifierSettingsGroupId"/> of the project's bundle.
    /// </summary>
    public class Settings : SettingsGroup
    {
        /// <summary>
        /// These strings are the keys the group stores values under. If one is changed, its
        /// property reads a different key, and any value stored under the old key is no longer
        /// picked up.
        /// </summary>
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
        private const string SettingCheckForIncludeTagId = "CheckForIncludeTagId";
        private const string SettingRunWsVerification = "RunWsVerification";

        /// <summary>
        /// Three shared defaults. Every id listed in GetDefaultValue maps to one of them.
        /// </summary>
        private const bool DefaultCheck = true;
        private const ErrorLevel DefaultErrorLevel = ErrorLevel.Warning;
        private const bool DefaultIgnore = false;

        /// <summary>
        /// Each property calls GetSetting every time it is read, so it holds no cached copy. Values
        /// are read and written through the returned Setting's Value.
        /// </summary>
        public Setting<bool> CheckForAddedTags => GetSetting<bool>(SettingCheckForAddedTags);

        public Setting<ErrorLevel> AddedTagsErrorLevel => GetSetting<ErrorLevel>(SettingAddedTagsErrorLevel);

        public Setting<bool> CheckForDeletedTags => GetSetting<bool>(SettingCheckForDeletedTags);

        public Setting<ErrorLevel> DeletedTagsErrorLevel => GetSetting<ErrorLevel>(SettingDeletedTagsErrorLevel);

        public Setting<bool> CheckForTagOrderChange => GetSetting<bool>(SettingCheckForTagOrderChange);

        public Setting<ErrorLevel> TagOrderChangedErrorLevel => GetSetting<ErrorLevel>(SettingTagOrderChangedErrorLevel);

        public Setting<bool> ReportGhostTags => GetSetting<bool>(SettingReportGhostTags);

        public Setting<ErrorLevel> GhostTagErrorLevel => GetSetting<ErrorLevel>(SettingGhostTagErrorLevel);

        public Setting<bool> CheckSpaceAroundTags => GetSetting<bool>(SettingCheckSpaceAroundTags);

        public Setting<ErrorLevel> SpaceAroundTagsErrorLevel => GetSetting<ErrorLevel>(SettingSpaceAroundTagsErrorLevel);

        public Setting<bool> IgnoreFormattingTags => GetSetting<bool>(SettingIgnoreFormattingTags);

        public Setting<bool> IgnoreLockedSegments => GetSetting<bool>(SettingIgnoreLockedSegments);

        /// <summary>
        /// Whether a non-breaking space counts as a space in the check of spaces around tags.
        /// </summary>
        public Setting<bool> TreatNonBreakingSpaceAsSpace => GetSetting<bool>(SettingTreatNonBreakingSpaceAsSpace);

        /// <summary>
        /// Whether tag ids take part: tag pairs match only with the same id, and ids missing, added or repeated are reported.
        /// </summary>
        public Setting<bool> CheckForIncludeTagId => GetSetting<bool>(SettingCheckForIncludeTagId);

        /// <summary>
        /// Whether the tag id checks also run under the file type tag verifier's name.
        /// </summary>
        public Setting<bool> RunWsVerification => GetSetting<bool>(SettingRunWsVerification);

        public void ResetToDefaults()
        {
            // Passes the call on to the base group's Reset.
            Reset();
        }

        protected override object GetDefaultValue(string settingId)
        {
            // Matches on the id constants above. For example, "GhostTagErrorLevel" gives Warning,
            // and "IgnoreLockedSegments" gives false.
            switch (settingId)
            {
                case SettingCheckForAddedTags:
                case SettingCheckForDeletedTags:
                case SettingCheckForTagOrderChange:
                case SettingReportGhostTags:
                case SettingCheckSpaceAroundTags:
                    // The five checks are on by default.
                    return DefaultCheck;
                case SettingAddedTagsErrorLevel:
                case SettingDeletedTagsErrorLevel:
                case SettingTagOrderChangedErrorLevel:
                case SettingGhostTagErrorLevel:
                case SettingSpaceAroundTagsErrorLevel:
                    // The five report levels start at Warning.
                    return DefaultErrorLevel;
                case SettingIgnoreFormattingTags:
                case SettingIgnoreLockedSegments:
                case SettingTreatNonBreakingSpaceAsSpace:
                case SettingCheckForIncludeTagId:
                case SettingRunWsVerification:
                    // DefaultIgnore (false) also covers TreatNonBreakingSpaceAsSpace,
                    // CheckForIncludeTagId and RunWsVerification. All five of these flags start
                    // off, including the ones whose names are not about ignoring.
                    return DefaultIgnore;
            }
            // Any id not listed here gets the base class's default.
            return base.GetDefaultValue(settingId);
        }
    }
}
