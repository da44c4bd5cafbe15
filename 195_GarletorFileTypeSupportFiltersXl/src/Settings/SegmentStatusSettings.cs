using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Settings
{
    /// <summary>
    /// How the state of a target maps to a segment's confirmation level when a file is opened, and
    /// back when it is saved, and which levels lock their segments on opening.
    /// </summary>
    public class SegmentStatusSettings : FileTypeSettingsBase
    {
        public const string SettingOpeningStatusMapping = "OpeningStatusMapping";
        public const string SettingSavingStatusMapping = "SavingStatusMapping";
        public const string SettingStatusLocking = "StatusLocking";
        public const string SettingMapStateQualifierWhenReading = "MapStateQualifierWhenReading";
        public const string SettingUpdateStateWhenWriting = "UpdateStateWhenWriting";

        private const bool DefaultMapStateQualifierWhenReading = true;
        private const bool DefaultUpdateStateWhenWriting = true;

        private bool _mapStateQualifierWhenReading;
        private bool _updateStateWhenWriting;

        public SegmentStatusSettings()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// The confirmation level each state of a target gives its segments on opening.
        /// </summary>
        public Dictionary<XliffStatus, ConfirmationLevel> OpeningStatusMapping { get; set; }

        /// <summary>
        /// The state each confirmation level is written as on saving.
        /// </summary>
        public Dictionary<ConfirmationLevel, XliffStatus> SavingStatusMapping { get; set; }

        /// <summary>
        /// The confirmation levels whose segments are locked when the file is opened.
        /// </summary>
        public List<ConfirmationLevel> StatusLocking { get; set; }

        /// <summary>
        /// When set, the state-qualifier of a target sets the origin and match value of its
        /// segments.
        /// </summary>
        public bool MapStateQualifierWhenReading
        {
            get => _mapStateQualifierWhenReading;
            set
            {
                _mapStateQualifierWhenReading = value;
                OnPropertyChanged(SettingMapStateQualifierWhenReading);
            }
        }

        /// <summary>
        /// When set, the writer writes the state of each target from its segments' confirmation
        /// level.
        /// </summary>
        public bool UpdateStateWhenWriting
        {
            get => _updateStateWhenWriting;
            set
            {
                _updateStateWhenWriting = value;
                OnPropertyChanged(SettingUpdateStateWhenWriting);
            }
        }

        /// <summary>
        /// The state a confirmation level is saved as; a level the mapping lacks is saved as it is
        /// by default.
        /// </summary>
        public XliffStatus GetXliffStatusMapping(ConfirmationLevel confirmationLevel)
        {
            return SavingStatusMapping.TryGetValue(confirmationLevel, out var status) ? status : DefaultSavingStatusMapping()[confirmationLevel];
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            OpeningStatusMapping = GetSettingFromSettingsGroup(group, SettingOpeningStatusMapping, DefaultOpeningStatusMapping());
            SavingStatusMapping = GetSettingFromSettingsGroup(group, SettingSavingStatusMapping, DefaultSavingStatusMapping());
            StatusLocking = GetSettingFromSettingsGroup(group, SettingStatusLocking, new List<ConfirmationLevel>());
            MapStateQualifierWhenReading = GetSettingFromSettingsGroup(group, SettingMapStateQualifierWhenReading, DefaultMapStateQualifierWhenReading);
            UpdateStateWhenWriting = GetSettingFromSettingsGroup(group, SettingUpdateStateWhenWriting, DefaultUpdateStateWhenWriting);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            SaveInGroup(group, SettingOpeningStatusMapping, OpeningStatusMapping);
            SaveInGroup(group, SettingSavingStatusMapping, SavingStatusMapping);
            SaveInGroup(group, SettingStatusLocking, StatusLocking);
            UpdateSettingInSettingsGroup(group, SettingMapStateQualifierWhenReading, MapStateQualifierWhenReading, DefaultMapStateQualifierWhenReading);
            UpdateSettingInSettingsGroup(group, SettingUpdateStateWhenWriting, UpdateStateWhenWriting, DefaultUpdateStateWhenWriting);
        }

        public override void ResetToDefaults()
        {
            OpeningStatusMapping = DefaultOpeningStatusMapping();
            SavingStatusMapping = DefaultSavingStatusMapping();
            StatusLocking = new List<ConfirmationLevel>();
            MapStateQualifierWhenReading = DefaultMapStateQualifierWhenReading;
            UpdateStateWhenWriting = DefaultUpdateStateWhenWriting;
        }

        private static Dictionary<XliffStatus, ConfirmationLevel> DefaultOpeningStatusMapping()
        {
            return new Dictionary<XliffStatus, ConfirmationLevel>
            {
                { XliffStatus.@new, ConfirmationLevel.Unspecified },
                { XliffStatus.needs_translation, ConfirmationLevel.Unspecified },
                { XliffStatus.needs_l10n, ConfirmationLevel.Unspecified },
                { XliffStatus.needs_adaptation, ConfirmationLevel.Draft },
                { XliffStatus.needs_review_translation, ConfirmationLevel.Translated },
                { XliffStatus.needs_review_l10n, ConfirmationLevel.Translated },
                { XliffStatus.needs_review_adaptation, ConfirmationLevel.Translated },
                { XliffStatus.translated, ConfirmationLevel.Translated },
                { XliffStatus.signed_off, ConfirmationLevel.ApprovedTranslation },
                { XliffStatus.final, ConfirmationLevel.ApprovedSignOff }
            };
        }

        private static Dictionary<ConfirmationLevel, XliffStatus> DefaultSavingStatusMapping()
        {
            return new Dictionary<ConfirmationLevel, XliffStatus>
            {
                { ConfirmationLevel.Unspecified, XliffStatus.needs_translation },
                { ConfirmationLevel.Draft, XliffStatus.needs_adaptation },
                { ConfirmationLevel.Translated, XliffStatus.translated },
                { ConfirmationLevel.RejectedTranslation, XliffStatus.needs_review_translation },
                { ConfirmationLevel.ApprovedTranslation, XliffStatus.signed_off },
                { ConfirmationLevel.RejectedSignOff, XliffStatus.needs_review_translation },
                { ConfirmationLevel.ApprovedSignOff, XliffStatus.final }
            };
        }
    }
}
