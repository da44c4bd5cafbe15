/*
 * View model behind the inconsistencies settings view, covering three checks: inconsistent
 * translations, repeated words and unedited segments. Each property stores its value through the
 * base class Get and Set helpers. ReadValues copies the settings object into these properties and
 * SaveValues copies them back, so edits made in the view reach ControlSettings only when
 * SaveValues runs.
 */
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.SettingsUI.Inconsistencies
{
    internal class InconsistenciesViewModel : QAVerificationSettingsViewModel<InconsistenciesSettings>
    {
        public InconsistenciesViewModel(InconsistenciesSettings settings, IVerificationSettingsPageStrategy verificationStrategy, ProjectApi.IProject project) : base(settings, verificationStrategy, project)
        {
        }

        /// <summary>
        /// Maps to CheckInconsistencies in the settings. The view model names differ from the
        /// settings names, so the two copy methods are the only place that links them.
        /// </summary>
        public bool InconsistentTranslation
        {
            get => Get<bool>();
            set => Set(value);
        }
        public bool InconsistenciesIgnoreTags
        {
            get => Get<bool>();
            set => Set(value);
        }
        public bool InconsistenciesIgnoreCase
        {
            get => Get<bool>();
            set => Set(value);
        }

        /// <summary>
        /// Maps to CheckRepeatedWords; its IgnoreCase and IgnoreNumbers options map to the
        /// RepeatedWords settings.
        /// </summary>
        public bool WordRepetition
        {
            get => Get<bool>();
            set => Set(value);
        }
        public bool WordRepetitionIgnoreCase
        {
            get => Get<bool>();
            set => Set(value);
        }
        public bool WordRepetitionIgnoreNumbers
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool UneditedSegments
        {
            get => Get<bool>();
            set => Set(value);
        }
        public bool UneditedSegmentsSelectedFuzzyOnly
        {
            get => Get<bool>();
            set => Set(value);
        }
        /// <summary>
        /// The only decimal property here; it is copied unchanged to and from
        /// UneditedConfirmedLevel, with no range check in this class.
        /// </summary>
        public decimal UneditedConfirmedLevel
        {
            get => Get<decimal>();
            set => Set(value);
        }
        public bool UneditedConfirmed
        {
            get => Get<bool>();
            set => Set(value);
        }
        public bool UneditedNotConfirmed
        {
            get => Get<bool>();
            set => Set(value);
        }

        /// <summary>
        /// Severity values are plain ints held as given; this class neither interprets nor limits
        /// them.
        /// </summary>
        public int InconsistentTranslationSeverity
        {
            get => Get<int>();
            set => Set(value);
        }
        public int WordRepetitionSeverity
        {
            get => Get<int>();
            set => Set(value);
        }
        public int UneditedConfirmedSeverity
        {
            get => Get<int>();
            set => Set(value);
        }

        /// <summary>
        /// Copies all fourteen settings values into the bound properties, each assignment going
        /// through the property setter and so through the base Set.
        /// </summary>
        internal override void ReadValues()
        {
            InconsistentTranslation = ControlSettings.CheckInconsistencies;
            InconsistenciesIgnoreCase = ControlSettings.InconsistenciesIgnoreCase;
            InconsistenciesIgnoreTags = ControlSettings.InconsistenciesIgnoreTags;

            WordRepetition = ControlSettings.CheckRepeatedWords;
            WordRepetitionIgnoreNumbers = ControlSettings.RepeatedWordsIgnoreNumbers;
            WordRepetitionIgnoreCase = ControlSettings.RepeatedWordsIgnoreCase;

            // The unedited-segment group is a main switch, a fuzzy-only option, a level and two
            // status switches, each copied one to one.
            UneditedSegments = ControlSettings.UneditedSegments;
            UneditedSegmentsSelectedFuzzyOnly = ControlSettings.UneditedSegmentsSelectedFuzzyOnly;
            UneditedConfirmedLevel = ControlSettings.UneditedConfirmedLevel;
            UneditedConfirmed = ControlSettings.UneditedConfirmed;
            UneditedNotConfirmed = ControlSettings.UneditedNotConfirmed;
            
            InconsistentTranslationSeverity = ControlSettings.CheckInconsistenciesSeverity;
            WordRepetitionSeverity = ControlSettings.CheckRepeatedWordSeverity;
            UneditedConfirmedSeverity = ControlSettings.UneditedConfirmedSeverity;
        }

        /// <summary>
        /// Writes the same fourteen values back in the other direction. A property added to this
        /// class needs a line here and in ReadValues, or its edits are never stored.
        /// </summary>
        internal override void SaveValues()
        {
            ControlSettings.CheckInconsistencies = InconsistentTranslation;
            ControlSettings.InconsistenciesIgnoreCase = InconsistenciesIgnoreCase;
            ControlSettings.InconsistenciesIgnoreTags = InconsistenciesIgnoreTags;

            ControlSettings.CheckRepeatedWords = WordRepetition;
            ControlSettings.RepeatedWordsIgnoreNumbers = WordRepetitionIgnoreNumbers;
            ControlSettings.RepeatedWordsIgnoreCase = WordRepetitionIgnoreCase;

            ControlSettings.UneditedSegments = UneditedSegments;
            ControlSettings.UneditedSegmentsSelectedFuzzyOnly = UneditedSegmentsSelectedFuzzyOnly;
            ControlSettings.UneditedConfirmedLevel = UneditedConfirmedLevel;
            ControlSettings.UneditedConfirmed = UneditedConfirmed;
            ControlSettings.UneditedNotConfirmed = UneditedNotConfirmed;
            

            ControlSettings.CheckInconsistenciesSeverity = InconsistentTranslationSeverity;
            ControlSettings.CheckRepeatedWordSeverity = WordRepetitionSeverity;
            ControlSettings.UneditedConfirmedSeverity = UneditedConfirmedSeverity;
        }
    }
}
