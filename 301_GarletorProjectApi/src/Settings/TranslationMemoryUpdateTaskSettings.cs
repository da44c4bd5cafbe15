using Garletor.Core.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The settings of the tasks that update the main and project translation memories: which
    /// segments are added, by their confirmation level, and how existing units are treated.
    /// </summary>
    public class TranslationMemoryUpdateTaskSettings : SettingsGroup
    {
        private const string TmImportOptionsSetting = "TmImportOptions";
        private const string UpdateWithUnspecifiedSegmentsSetting = "UpdateWithUnspecifiedSegments";
        private const string UpdateWithDraftSegmentsSetting = "UpdateWithDraftSegments";
        private const string UpdateWithTranslatedSegmentsSetting = "UpdateWithTranslatedSegments";
        private const string UpdateWithApprovedTranslationSegmentsSetting = "UpdateWithApprovedTranslationSegments";
        private const string UpdateWithRejectedTranslationSegmentsSetting = "UpdateWithRejectedTranslationSegments";
        private const string UpdateWithApprovedSignOffSegmentsSetting = "UpdateWithApprovedSignOffSegments";
        private const string UpdateWithRejectedSignOffSegmentsSetting = "UpdateWithRejectedSignOffSegments";
        private const string UseTmUserIdOptionSetting = "UseTmUserIdOption";
        private const string CreateReportSetting = "CreateReport";

        /// <summary>
        /// What is done with a unit whose source is already in the memory with another translation.
        /// </summary>
        public Setting<TmImportOption> TmImportOptions
        {
            get { return GetSetting<TmImportOption>(TmImportOptionsSetting); }
        }

        /// <summary>
        /// Whether segments not translated yet are added.
        /// </summary>
        public Setting<bool> UpdateWithUnspecifiedSegments
        {
            get { return GetSetting<bool>(UpdateWithUnspecifiedSegmentsSetting); }
        }

        /// <summary>
        /// Whether draft segments are added.
        /// </summary>
        public Setting<bool> UpdateWithDraftSegments
        {
            get { return GetSetting<bool>(UpdateWithDraftSegmentsSetting); }
        }

        /// <summary>
        /// Whether translated segments are added.
        /// </summary>
        public Setting<bool> UpdateWithTranslatedSegments
        {
            get { return GetSetting<bool>(UpdateWithTranslatedSegmentsSetting); }
        }

        /// <summary>
        /// Whether segments whose translation is approved are added.
        /// </summary>
        public Setting<bool> UpdateWithApprovedTranslationSegments
        {
            get { return GetSetting<bool>(UpdateWithApprovedTranslationSegmentsSetting); }
        }

        /// <summary>
        /// Whether segments whose translation is rejected are added.
        /// </summary>
        public Setting<bool> UpdateWithRejectedTranslationSegments
        {
            get { return GetSetting<bool>(UpdateWithRejectedTranslationSegmentsSetting); }
        }

        /// <summary>
        /// Whether signed-off segments are added.
        /// </summary>
        public Setting<bool> UpdateWithApprovedSignOffSegments
        {
            get { return GetSetting<bool>(UpdateWithApprovedSignOffSegmentsSetting); }
        }

        /// <summary>
        /// Whether segments whose sign-off is rejected are added.
        /// </summary>
        public Setting<bool> UpdateWithRejectedSignOffSegments
        {
            get { return GetSetting<bool>(UpdateWithRejectedSignOffSegmentsSetting); }
        }

        /// <summary>
        /// Whether the units are written with the translation memory user name rather than the users of the bilingual file.
        /// </summary>
        public Setting<bool> UseTmUserIdOption
        {
            get { return GetSetting<bool>(UseTmUserIdOptionSetting); }
        }

        /// <summary>
        /// Whether the task writes a report for the language direction.
        /// </summary>
        public Setting<bool> CreateReport
        {
            get { return GetSetting<bool>(CreateReportSetting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case TmImportOptionsSetting:
                    return TmImportOption.AlwaysAddNewTranslation;
                case UpdateWithUnspecifiedSegmentsSetting:
                    return false;
                case UpdateWithDraftSegmentsSetting:
                    return false;
                case UpdateWithTranslatedSegmentsSetting:
                    return true;
                case UpdateWithApprovedTranslationSegmentsSetting:
                    return true;
                case UpdateWithRejectedTranslationSegmentsSetting:
                    return false;
                case UpdateWithApprovedSignOffSegmentsSetting:
                    return true;
                case UpdateWithRejectedSignOffSegmentsSetting:
                    return false;
                case UseTmUserIdOptionSetting:
                    return true;
                case CreateReportSetting:
                    return true;
            }
            return base.GetDefaultValue(settingId);
        }

        /// <summary>
        /// Holds change notifications back until <see cref="ResumeEvents"/>, as the memory settings do.
        /// </summary>
        public void SuspendEvents()
        {
            BeginEdit();
        }

        public void ResumeEvents()
        {
            EndEdit();
        }
    }
}
