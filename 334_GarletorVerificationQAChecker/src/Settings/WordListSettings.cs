/*
 * Holds the word list check's options: whether it runs, its severity, case and whole-word
 * matching, and the list of wrong-word pairs. The constructor sets every option to its default.
 * PopulateFromSettingsBundle reads each option from the bundle's settings group, and
 * SaveToSettingsBundle writes each one back, with the default passed alongside each value.
 */
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Verification.QAChecker.Model;

namespace Garletor.Verification.QAChecker.Settings
{
    /// <summary>
    /// The word list check: words that must not be in a target, each with the word to use instead.
    /// </summary>
    public class WordListSettings : AbstractQAVerificationSettings
    {
        private const bool DefaultCheckWordList = false;
        /// <summary>
        /// Severity is kept as an int, the enum's Error value, because that is the form stored and
        /// bound.
        /// </summary>
        private const int DefaultCheckWordListSeverity = (int)QACheckerSeverity.Error;
        private const bool DefaultWordListIgnoreCase = false;
        private const bool DefaultWordListWholeWord = false;
        /// <summary>
        /// An empty array, so a reset or a missing stored list yields an empty list of pairs.
        /// </summary>
        private static readonly WrongWordDef[] DefaultWrongWordPairs = new WrongWordDef[0];

        public WordListSettings()
        {
            // Without this, WrongWordPairs would stay null and SaveToSettingsBundle would throw on
            // it.
            ResetToDefaults();
        }

        public bool CheckWordList { get; set; }

        public int CheckWordListSeverity { get; set; }

        public bool WordListIgnoreCase { get; set; }

        public bool WordListWholeWord { get; set; }

        public CustomObservableList<WrongWordDef> WrongWordPairs { get; set; }

        public override void ResetToDefaults()
        {
            CheckWordList = DefaultCheckWordList;
            CheckWordListSeverity = DefaultCheckWordListSeverity;
            WordListIgnoreCase = DefaultWordListIgnoreCase;
            WordListWholeWord = DefaultWordListWholeWord;
            // A new list is built on every reset, so separate settings objects never share one
            // list instance.
            WrongWordPairs = new CustomObservableList<WrongWordDef>(DefaultWrongWordPairs.Select(item => item.Clone()));
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            // Keys come from nameof, so renaming a property changes its stored key and values
            // saved under the old name are no longer read.
            CheckWordList = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckWordList), DefaultCheckWordList);
            CheckWordListSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckWordListSeverity), DefaultCheckWordListSeverity);
            WordListIgnoreCase = GetSettingFromSettingsGroup(settingsGroup, nameof(WordListIgnoreCase), DefaultWordListIgnoreCase);
            WordListWholeWord = GetSettingFromSettingsGroup(settingsGroup, nameof(WordListWholeWord), DefaultWordListWholeWord);
            WrongWordPairs = GetListFromSettingsGroup<CustomObservableList<WrongWordDef>, WrongWordDef>(settingsGroup, nameof(WrongWordPairs), DefaultWrongWordPairs.Select(item => item.Clone()));
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckWordList), CheckWordList, DefaultCheckWordList);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckWordListSeverity), CheckWordListSeverity, DefaultCheckWordListSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(WordListIgnoreCase), WordListIgnoreCase, DefaultWordListIgnoreCase);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(WordListWholeWord), WordListWholeWord, DefaultWordListWholeWord);
            // The list writes itself under its own key, unlike the scalar options, and has no
            // default to compare against.
            WrongWordPairs.SaveToSettingsGroup(settingsGroup, nameof(WrongWordPairs));
        }
    }
}
