/*
 * Stores the editor's automation options as settings keyed by the string constants below. Twelve
 * switches are read and written through the Get and Set helpers, and one string,
 * MergedSegmentTranslationStatus, through its own Setting<string>. GetDefaultValue gives the
 * default for each of the thirteen ids. Every property goes back to GetSetting on each access, so
 * this class keeps no values of its own.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
    /// <summary>
    /// What the editor does by itself as the user moves between segments: look up and apply translations, confirm
    /// perfect matches, update the memory and verify on confirming, copy the source when nothing matches, and how
    /// merged segments are treated.
    /// </summary>
    public class AutomationSettings : SettingsGroup, IAutomationSettings
    {
        /// <summary>
        /// Each constant's value is the id that both a property and GetDefaultValue use; the two
        /// must name the same constant, and changing a value makes the property refer to a
        /// different setting.
        /// </summary>
        private const string AutoTmLookupSetting = "AutoTmLookup";
        private const string AutoTmApplySetting = "AutoTmApply";
        private const string AutoApplyAutomatedTranslationSetting = "AutoApplyAutomatedTranslation";
        private const string PrefetchTranslationsSetting = "PrefetchTranslations";
        private const string TurnOffTrackChangeToApplyTmSetting = "TurnOffTrackChangeToApplyTm";
        private const string AutoConfirmApplied100MatchSetting = "AutoConfirmApplied100Match";
        private const string AutoTmUpdateOnSegmentConfirmSetting = "AutoTmUpdateOnSegmentConfirm";
        private const string EnableVerificationOnSegmentConfirmSetting = "EnableVerificationOnSegmentConfirm";
        private const string CopySourceOnNoMatchSetting = "CopySourceOnNoMatch";
        private const string AutoApplyBetterMatchOnSegmentsMergeSetting = "AutoApplyBetterMatchOnSegmentsMerge";
        private const string AutoMtLookupOnConfirmedSegmentsSetting = "AutoMtLookupOnConfirmedSegments";
        private const string HideEmptyMergedParagraphsSetting = "HideEmptyMergedParagraphs";
        private const string MergedSegmentTranslationStatusSetting = "MergedSegmentTranslationStatus";

        /// <summary>
        /// The boolean properties differ only in id. A new switch needs a constant, a property of
        /// this form and a case in GetDefaultValue, or it falls to the base default.
        /// </summary>
        public bool AutoTmLookup { get => Get(AutoTmLookupSetting); set => Set(AutoTmLookupSetting, value); }

        public bool AutoTmApply { get => Get(AutoTmApplySetting); set => Set(AutoTmApplySetting, value); }

        public bool AutoApplyAutomatedTranslation { get => Get(AutoApplyAutomatedTranslationSetting); set => Set(AutoApplyAutomatedTranslationSetting, value); }

        public bool PrefetchTranslations { get => Get(PrefetchTranslationsSetting); set => Set(PrefetchTranslationsSetting, value); }

        public bool TurnOffTrackChangeToApplyTm { get => Get(TurnOffTrackChangeToApplyTmSetting); set => Set(TurnOffTrackChangeToApplyTmSetting, value); }

        public bool AutoConfirmApplied100Match { get => Get(AutoConfirmApplied100MatchSetting); set => Set(AutoConfirmApplied100MatchSetting, value); }

        public bool AutoTmUpdateOnSegmentConfirm { get => Get(AutoTmUpdateOnSegmentConfirmSetting); set => Set(AutoTmUpdateOnSegmentConfirmSetting, value); }

        public bool EnableVerificationOnSegmentConfirm { get => Get(EnableVerificationOnSegmentConfirmSetting); set => Set(EnableVerificationOnSegmentConfirmSetting, value); }

        public bool CopySourceOnNoMatch { get => Get(CopySourceOnNoMatchSetting); set => Set(CopySourceOnNoMatchSetting, value); }

        public bool AutoApplyBetterMatchOnSegmentsMerge { get => Get(AutoApplyBetterMatchOnSegmentsMergeSetting); set => Set(AutoApplyBetterMatchOnSegmentsMergeSetting, value); }

        public bool AutoMtLookupOnConfirmedSegments { get => Get(AutoMtLookupOnConfirmedSegmentsSetting); set => Set(AutoMtLookupOnConfirmedSegmentsSetting, value); }

        public bool HideEmptyMergedParagraphs { get => Get(HideEmptyMergedParagraphsSetting); set => Set(HideEmptyMergedParagraphsSetting, value); }

        /// <summary>
        /// The string setting gets no helper, since Get and Set handle only bool settings.
        /// </summary>
        public string MergedSegmentTranslationStatus
        {
            get => GetSetting<string>(MergedSegmentTranslationStatusSetting).Value;
            set => GetSetting<string>(MergedSegmentTranslationStatusSetting).Value = value;
        }

        /// <summary>
        /// Get returns the setting's current Value and Set replaces it. Both go through
        /// GetSetting&lt;bool&gt;, so the id's setting must hold a bool.
        /// </summary>
        private bool Get(string id) => GetSetting<bool>(id).Value;

        private void Set(string id, bool value) => GetSetting<bool>(id).Value = value;

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                // Six switches default to on: lookup and apply of memory matches, applying
                // automated translation, prefetching, and updating the memory and verifying when a
                // segment is confirmed.
                case AutoTmLookupSetting:
                case AutoTmApplySetting:
                case AutoApplyAutomatedTranslationSetting:
                case PrefetchTranslationsSetting:
                case AutoTmUpdateOnSegmentConfirmSetting:
                case EnableVerificationOnSegmentConfirmSetting:
                    return true;
                // The other six default to off, among them auto-confirming applied 100% matches
                // and copying the source when nothing matches.
                case TurnOffTrackChangeToApplyTmSetting:
                case AutoConfirmApplied100MatchSetting:
                case CopySourceOnNoMatchSetting:
                case AutoApplyBetterMatchOnSegmentsMergeSetting:
                case AutoMtLookupOnConfirmedSegmentsSetting:
                case HideEmptyMergedParagraphsSetting:
                    return false;
                case MergedSegmentTranslationStatusSetting:
                    return string.Empty;
            }
            // Any id without a case here gets the base class's default.
            return base.GetDefaultValue(settingId);
        }
    }
}
