/*
 * Holds three memoQ status settings of a file type configuration. These are the
 * status-to-confirmation-level mapping used on opening, the reverse mapping used on saving, and
 * the levels whose segments are locked. The constructor fills all three with defaults.
 * PopulateFromSettingsBundle reads them from the configuration's settings group and passes freshly
 * built defaults to fall back on. SaveToSettingsBundle writes all three back under the same keys.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Settings
{
    /// <summary>
    /// How the status of a memoQ segment maps to a confirmation level when a file is opened, and
    /// back when it is saved, and which levels lock their segments on opening.
    /// </summary>
    public class MemoQSegmentStatusSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// These are the keys under which the values are kept in the configuration's settings
        /// group. Renaming a key leaves values saved under the old key unread.
        /// </summary>
        public const string SettingOpeningStatusMapping = "MemoQOpeningStatusMapping";
        public const string SettingSavingStatusMapping = "MemoQSavingStatusMapping";
        public const string SettingStatusLocking = "MemoQStatusLocking";

        public MemoQSegmentStatusSettings()
        {
            // Calling ResetToDefaults here means a new instance starts with both mappings and the
            // lock list set, none of them null.
            ResetToDefaults();
        }

        public Dictionary<MemoQStatus, ConfirmationLevel> OpeningStatusMapping { get; set; }

        public Dictionary<ConfirmationLevel, MemoQStatus> SavingStatusMapping { get; set; }

        public List<ConfirmationLevel> StatusLocking { get; set; }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Default dictionaries are built anew on each call, so no two instances share a
            // default object.
            OpeningStatusMapping = GetSettingFromSettingsGroup(group, SettingOpeningStatusMapping, DefaultOpeningStatusMapping());
            SavingStatusMapping = GetSettingFromSettingsGroup(group, SettingSavingStatusMapping, DefaultSavingStatusMapping());
            // By default no confirmation level is locked.
            StatusLocking = GetSettingFromSettingsGroup(group, SettingStatusLocking, new List<ConfirmationLevel>());
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            SaveInGroup(group, SettingOpeningStatusMapping, OpeningStatusMapping);
            SaveInGroup(group, SettingSavingStatusMapping, SavingStatusMapping);
            SaveInGroup(group, SettingStatusLocking, StatusLocking);
        }

        public override void ResetToDefaults()
        {
            OpeningStatusMapping = DefaultOpeningStatusMapping();
            SavingStatusMapping = DefaultSavingStatusMapping();
            StatusLocking = new List<ConfirmationLevel>();
        }

        /// <summary>
        /// Nine memoQ statuses fold onto six confirmation levels, so opening loses detail. For
        /// example, PreTranslated, AssembledFromFragments and Edited all open as Draft.
        /// </summary>
        private static Dictionary<MemoQStatus, ConfirmationLevel> DefaultOpeningStatusMapping()
        {
            return new Dictionary<MemoQStatus, ConfirmationLevel>
            {
                { MemoQStatus.NotStarted, ConfirmationLevel.Unspecified },
                { MemoQStatus.PreTranslated, ConfirmationLevel.Draft },
                { MemoQStatus.AssembledFromFragments, ConfirmationLevel.Draft },
                { MemoQStatus.Edited, ConfirmationLevel.Draft },
                { MemoQStatus.Translated, ConfirmationLevel.Translated },
                { MemoQStatus.Confirmed, ConfirmationLevel.Translated },
                { MemoQStatus.Rejected, ConfirmationLevel.RejectedTranslation },
                { MemoQStatus.Reviewer1Confirmed, ConfirmationLevel.ApprovedTranslation },
                { MemoQStatus.Proofread, ConfirmationLevel.ApprovedSignOff }
            };
        }

        /// <summary>
        /// Seven levels map back to memoQ statuses, so a round trip can change a status. For
        /// example, PreTranslated opens as Draft and saves as Edited, and Translated opens as
        /// Translated but saves as Confirmed. RejectedTranslation and RejectedSignOff both save as
        /// Rejected, which opens again as RejectedTranslation.
        /// </summary>
        private static Dictionary<ConfirmationLevel, MemoQStatus> DefaultSavingStatusMapping()
        {
            return new Dictionary<ConfirmationLevel, MemoQStatus>
            {
                { ConfirmationLevel.Unspecified, MemoQStatus.NotStarted },
                { ConfirmationLevel.Draft, MemoQStatus.Edited },
                { ConfirmationLevel.Translated, MemoQStatus.Confirmed },
                { ConfirmationLevel.RejectedTranslation, MemoQStatus.Rejected },
                { ConfirmationLevel.ApprovedTranslation, MemoQStatus.Reviewer1Confirmed },
                { ConfirmationLevel.RejectedSignOff, MemoQStatus.Rejected },
                { ConfirmationLevel.ApprovedSignOff, MemoQStatus.Proofread }
            };
        }
    }
}
