/*
 * Exposes the translate task's settings as typed Setting objects, each read through GetSetting
 * with one of the private id constants, and gives their defaults through the GetDefaultValue
 * override. Each id constant is shared by a property getter and a case of that switch, so a
 * property and its default stay matched only while both use the same constant. Ids not listed in
 * the switch fall through to the base class.
 */
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The settings of the translate task: the lowest match score applied, what happens to
    /// existing translations and to segments without a match, and whether applied exact and
    /// context matches are confirmed or locked.
    /// </summary>
    public class TranslateTaskSettings : SettingsGroup
    {
        /// <summary>
        /// These strings are the setting ids; changing one changes which setting its property
        /// reads.
        /// </summary>
        private const string MinimumMatchScoreSetting = "MinimumMatchScore";
        private const string TranslationOverwriteModeSetting = "TranslationOverwriteMode";
        private const string OverwritePerfectMatchSetting = "OverwritePerfectMatch";
        private const string NoTranslationMemoryMatchFoundActionSetting = "NoTranslationMemoryMatchFoundAction";
        private const string ConfirmAfterApplyingExactMatchSetting = "ConfirmAfterApplyingExactMatch";
        private const string ConfirmAfterApplyingInContextExactMatchSetting = "ConfirmAfterApplyingInContextExactMatch";
        private const string LockExactMatchSegmentsSetting = "LockExactMatchSegments";
        private const string LockContextMatchSegmentsSetting = "LockContextMatchSegments";

        /// <summary>
        /// Defaults to 100, so out of the box a match scoring 99 falls below the lowest score
        /// applied.
        /// </summary>
        public Setting<int> MinimumMatchScore
        {
            get { return GetSetting<int>(MinimumMatchScoreSetting); }
        }

        public Setting<TranslationUpdateMode> TranslationOverwriteMode
        {
            get { return GetSetting<TranslationUpdateMode>(TranslationOverwriteModeSetting); }
        }

        /// <summary>
        /// Whether perfect matches (from the previous version of the document) are overwritten too
        /// when every translation is.
        /// </summary>
        public Setting<bool> OverwritePerfectMatch
        {
            get { return GetSetting<bool>(OverwritePerfectMatchSetting); }
        }

        /// <summary>
        /// Aliases such as LeaveTargetEmpty and LeaveEmpty are the same value, so a stored alias
        /// reads back as the default.
        /// </summary>
        public Setting<NoTranslationMemoryMatchFoundAction> NoTranslationMemoryMatchFoundAction
        {
            get { return GetSetting<NoTranslationMemoryMatchFoundAction>(NoTranslationMemoryMatchFoundActionSetting); }
        }

        public Setting<bool> ConfirmAfterApplyingExactMatch
        {
            get { return GetSetting<bool>(ConfirmAfterApplyingExactMatchSetting); }
        }

        public Setting<bool> ConfirmAfterApplyingInContextExactMatch
        {
            get { return GetSetting<bool>(ConfirmAfterApplyingInContextExactMatchSetting); }
        }

        public Setting<bool> LockExactMatchSegments
        {
            get { return GetSetting<bool>(LockExactMatchSegmentsSetting); }
        }

        public Setting<bool> LockContextMatchSegments
        {
            get { return GetSetting<bool>(LockContextMatchSegmentsSetting); }
        }

        /// <summary>
        /// The defaults the settings page resets to.
        /// </summary>
        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case MinimumMatchScoreSetting:
                    return 100;
                case TranslationOverwriteModeSetting:
                    return TranslationUpdateMode.OverwriteExistingTranslationIfBetterMatch;
                case NoTranslationMemoryMatchFoundActionSetting:
                    // Fully qualified because inside this class the name
                    // NoTranslationMemoryMatchFoundAction resolves to the property, not the enum.
                    return global::Garletor.ProjectApi.Settings.NoTranslationMemoryMatchFoundAction.LeaveEmpty;
                // Stacked cases share one return: both confirmation settings default to true.
                case ConfirmAfterApplyingExactMatchSetting:
                case ConfirmAfterApplyingInContextExactMatchSetting:
                    return true;
                // Overwriting perfect matches and both locking settings default to off.
                case OverwritePerfectMatchSetting:
                case LockExactMatchSegmentsSetting:
                case LockContextMatchSegmentsSetting:
                    return false;
            }
            // Any other id, such as an unknown one, gets whatever default the base class gives.
            return base.GetDefaultValue(settingId);
        }
    }
}
