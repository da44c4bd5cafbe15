/*
 * Stores the spell checking preferences as named settings in a settings group. Each property reads
 * and writes its setting through GetSetting under a constant id. GetDefaultValue supplies the
 * value of a setting that was never written, and SuspendEvents and ResumeEvents bracket a batch of
 * writes with the group's BeginEdit and EndEdit.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    /// <summary>
    /// The user's spell checking preferences (the "SpellCheckUserPreferences" group): on-the-fly checking, the words
    /// to leave out, the segments to skip and the spell checker chosen. Unset, every check is on and nothing is
    /// chosen, so the provider falls back to Hunspell.
    /// </summary>
    public class SpellCheckSettings : SettingsGroup, ISpellCheckSettings
    {
        /// <summary>
        /// These strings are both the ids the settings are looked up under and the cases
        /// GetDefaultValue switches on, so a property and its default must use the same string.
        /// </summary>
        private const string EnableOnTheFlySpellCheckSetting = "EnableOnTheFlySpellCheck";
        private const string IgnoreWordsInUppercaseSetting = "IgnoreWordsInUppercase";
        private const string IgnoreWordsWithNumbersSetting = "IgnoreWordsWithNumbers";
        private const string IgnoreInternetAndFileAddressesSetting = "IgnoreInternetAndFileAddresses";
        private const string IgnoreEmailAddressesSetting = "IgnoreEmailAddresses";
        private const string CurrentSpellCheckerExtensionIdSetting = "CurrentSpellCheckerExtensionId";
        private const string SkipLockedSegmentsSetting = "SkipLockedSegments";
        private const string SkipHundredPercentMatchSegmentsSetting = "SkipHundredPercentMatchSegments";
        private const string SkipContextMatchSegmentsSetting = "SkipContextMatchSegments";

        public bool EnableOnTheFlySpellCheck
        {
            // Every read and write goes through GetSetting, so a read gives the group's stored
            // value or the default, and a write goes back into the group.
            get => GetSetting<bool>(EnableOnTheFlySpellCheckSetting).Value;
            set => GetSetting<bool>(EnableOnTheFlySpellCheckSetting).Value = value;
        }

        public bool IgnoreWordsInUppercase
        {
            get => GetSetting<bool>(IgnoreWordsInUppercaseSetting).Value;
            set => GetSetting<bool>(IgnoreWordsInUppercaseSetting).Value = value;
        }

        public bool IgnoreWordsWithNumbers
        {
            get => GetSetting<bool>(IgnoreWordsWithNumbersSetting).Value;
            set => GetSetting<bool>(IgnoreWordsWithNumbersSetting).Value = value;
        }

        public bool IgnoreInternetAndFileAddresses
        {
            get => GetSetting<bool>(IgnoreInternetAndFileAddressesSetting).Value;
            set => GetSetting<bool>(IgnoreInternetAndFileAddressesSetting).Value = value;
        }

        public bool IgnoreEmailAddresses
        {
            get => GetSetting<bool>(IgnoreEmailAddressesSetting).Value;
            set => GetSetting<bool>(IgnoreEmailAddressesSetting).Value = value;
        }

        /// <summary>
        /// The extension id of the spell checker chosen ("HunspellSpellCheckerExtension" …); empty for none.
        /// </summary>
        public string CurrentSpellCheckerExtensionPointId
        {
            // The property name and its setting id differ (ExtensionPointId against ExtensionId);
            // the stored value goes by the id.
            get => GetSetting<string>(CurrentSpellCheckerExtensionIdSetting).Value;
            set => GetSetting<string>(CurrentSpellCheckerExtensionIdSetting).Value = value;
        }

        public bool SkipLockedSegments
        {
            get => GetSetting<bool>(SkipLockedSegmentsSetting).Value;
            set => GetSetting<bool>(SkipLockedSegmentsSetting).Value = value;
        }

        public bool SkipHundredPercentMatchSegments
        {
            get => GetSetting<bool>(SkipHundredPercentMatchSegmentsSetting).Value;
            set => GetSetting<bool>(SkipHundredPercentMatchSegmentsSetting).Value = value;
        }

        public bool SkipContextMatchSegments
        {
            get => GetSetting<bool>(SkipContextMatchSegmentsSetting).Value;
            set => GetSetting<bool>(SkipContextMatchSegmentsSetting).Value = value;
        }

        /// <summary>
        /// The settings written from here on announce their changes together, on <see cref="ResumeEvents"/>.
        /// </summary>
        public void SuspendEvents()
        {
            BeginEdit();
        }

        /// <summary>
        /// Ends the BeginEdit that SuspendEvents opened; the two are called in pairs around a batch
        /// of writes.
        /// </summary>
        public void ResumeEvents()
        {
            EndEdit();
        }

        /// <summary>
        /// A setting that has not been written yet takes its value from here. For example, a fresh
        /// group reads EnableOnTheFlySpellCheck as true and SkipLockedSegments as false, so
        /// on-the-fly checking and all four ignore rules are on while no kind of segment is
        /// skipped.
        /// </summary>
        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case EnableOnTheFlySpellCheckSetting:
                case IgnoreWordsInUppercaseSetting:
                case IgnoreWordsWithNumbersSetting:
                case IgnoreInternetAndFileAddressesSetting:
                case IgnoreEmailAddressesSetting:
                    return true;
                case SkipLockedSegmentsSetting:
                case SkipHundredPercentMatchSegmentsSetting:
                case SkipContextMatchSegmentsSetting:
                    return false;
                case CurrentSpellCheckerExtensionIdSetting:
                    return string.Empty;
            }
            // Ids not listed above fall through to the base group's default.
            return base.GetDefaultValue(settingId);
        }
    }
}
