using System.Collections.Generic;
using System.Globalization;
using Garletor.Core.Settings;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// Translation memory settings of a project, a file or a template: lookup and concordance
    /// limits, penalties, fragment matching, auto-localization and the field values written with
    /// updates. The settings group id is the class name.
    /// </summary>
    public class TranslationMemorySettings : SettingsGroup, IDefaultValueAware
    {
        #region Public Settings

        private const string SettingTranslationMinimumMatchValue = "TranslationMinimumMatchValue";

        /// <summary>
        /// Minimum match value (percent) of translation lookups.
        /// </summary>
        public Setting<int> TranslationMinimumMatchValue
        {
            get { return GetSetting<int>(SettingTranslationMinimumMatchValue, DefaultValue_TranslationMinimumMatchValue); }
        }

        private const string SettingTranslationMaximumResults = "TranslationMaximumResults";

        /// <summary>
        /// Maximum number of translation lookup results.
        /// </summary>
        public Setting<int> TranslationMaximumResults
        {
            get { return GetSetting<int>(SettingTranslationMaximumResults, DefaultValue_TranslationMaximumResults); }
        }

        private const string SettingTranslationFullSearch = "TranslationFullSearch";

        /// <summary>
        /// Whether translation lookups search the whole memory (full search) rather than a normal search.
        /// </summary>
        public Setting<bool> TranslationFullSearch
        {
            get { return GetSetting<bool>(SettingTranslationFullSearch, DefaultValue_TranslationFullSearch); }
        }

        private const string SettingTranslationSearchMainTranslationMemories = "TranslationSearchMainTranslationMemories";

        /// <summary>
        /// Whether the project's main translation memories take part in lookups.
        /// </summary>
        public Setting<bool> TranslationSearchMainTranslationMemories
        {
            get { return GetSetting<bool>(SettingTranslationSearchMainTranslationMemories, DefaultValue_TranslationSearchMainTranslationMemories); }
        }

        private const string SettingLookupMtEvenIfTmHasMatch = "LookupMtEvenIfTmHasMatch";

        /// <summary>
        /// Whether machine translation is looked up even when a memory has a match.
        /// </summary>
        public Setting<bool> LookupMtEvenIfTmHasMatch
        {
            get { return GetSetting<bool>(SettingLookupMtEvenIfTmHasMatch, DefaultValue_LookupMtEvenIfTmHasMatch); }
        }

        private const string SettingMaximumContextSegments = "MaximumContextSegments";

        /// <summary>
        /// Number of context segments sent with a lookup.
        /// </summary>
        public Setting<int> MaximumContextSegments
        {
            get { return GetSetting<int>(SettingMaximumContextSegments, DefaultValue_MaximumContextSegments); }
        }

        private const string SettingOptimizeInteractiveServerBasedTmSearches = "OptimizeInteractiveServerBasedTmSearches";

        /// <summary>
        /// Whether interactive lookups on server memories are optimized.
        /// </summary>
        public Setting<bool> OptimizeInteractiveServerBasedTmSearches
        {
            get { return GetSetting<bool>(SettingOptimizeInteractiveServerBasedTmSearches, DefaultValue_OptimizeInteractiveServerBasedTmSearches); }
        }

        private const string SettingOrderSearchResultsInReverseChronologicalOrder = "OrderSearchResultsInReverseChronologicalOrder";

        /// <summary>
        /// Whether equal-scoring results are listed newest first.
        /// </summary>
        public Setting<bool> OrderSearchResultsInReverseChronologicalOrder
        {
            get { return GetSetting<bool>(SettingOrderSearchResultsInReverseChronologicalOrder, DefaultValue_OrderSearchResultsInReverseChronologicalOrder); }
        }

        private const string SettingConcordanceMinimumMatchValue = "ConcordanceMinimumMatchValue";

        /// <summary>
        /// Minimum match value (percent) of concordance searches.
        /// </summary>
        public Setting<int> ConcordanceMinimumMatchValue
        {
            get { return GetSetting<int>(SettingConcordanceMinimumMatchValue, DefaultValue_ConcordanceMinimumMatchValue); }
        }

        private const string SettingConcordanceMaximumResults = "ConcordanceMaximumResults";

        /// <summary>
        /// Maximum number of concordance results.
        /// </summary>
        public Setting<int> ConcordanceMaximumResults
        {
            get { return GetSetting<int>(SettingConcordanceMaximumResults, DefaultValue_ConcordanceMaximumResults); }
        }

        private const string SettingEnablePartialSubsegmentMatching = "EnablePartialSubsegmentMatching";

        /// <summary>
        /// Whether fragment (subsegment) matching is on.
        /// </summary>
        public Setting<bool> EnablePartialSubsegmentMatching
        {
            get { return GetSetting<bool>(SettingEnablePartialSubsegmentMatching, DefaultValue_EnablePartialSubsegmentMatching); }
        }

        private const string SettingDTAMinimumMatchLengthWords = "DTAMinimumMatchLengthWords";

        /// <summary>
        /// Minimum length in words of a fragment match in a memory (DTA).
        /// </summary>
        public Setting<int> DTAMinimumMatchLengthWords
        {
            get { return GetSetting<int>(SettingDTAMinimumMatchLengthWords, DefaultValue_DTAMinimumMatchLengthWords); }
        }

        private const string SettingDTAMinimumSignificantWordsInMatch = "DTAMinimumSignificantWordsInMatch";

        /// <summary>
        /// Minimum number of significant words in a fragment match in a memory (DTA).
        /// </summary>
        public Setting<int> DTAMinimumSignificantWordsInMatch
        {
            get { return GetSetting<int>(SettingDTAMinimumSignificantWordsInMatch, DefaultValue_DTAMinimumSignificantWordsInMatch); }
        }

        private const string SettingTDBMinimumMatchLengthWords = "TDBMinimumMatchLengthWords";

        /// <summary>
        /// Minimum length in words of a fragment match in a termbase (TDB).
        /// </summary>
        public Setting<int> TDBMinimumMatchLengthWords
        {
            get { return GetSetting<int>(SettingTDBMinimumMatchLengthWords, DefaultValue_TDBMinimumMatchLengthWords); }
        }

        private const string SettingTDBMinimumSignificantWordsInMatch = "TDBMinimumSignificantWordsInMatch";

        /// <summary>
        /// Minimum number of significant words in a fragment match in a termbase (TDB).
        /// </summary>
        public Setting<int> TDBMinimumSignificantWordsInMatch
        {
            get { return GetSetting<int>(SettingTDBMinimumSignificantWordsInMatch, DefaultValue_TDBMinimumSignificantWordsInMatch); }
        }

        private const string SettingMissingFormattingPenalty = "MissingFormattingPenalty";

        /// <summary>
        /// Penalty for formatting missing from the memory's segment.
        /// </summary>
        public Setting<int> MissingFormattingPenalty
        {
            get { return GetSetting<int>(SettingMissingFormattingPenalty, DefaultValue_MissingFormattingPenalty); }
        }

        private const string SettingDifferentFormattingPenalty = "DifferentFormattingPenalty";

        /// <summary>
        /// Penalty for formatting that differs from the memory's segment.
        /// </summary>
        public Setting<int> DifferentFormattingPenalty
        {
            get { return GetSetting<int>(SettingDifferentFormattingPenalty, DefaultValue_DifferentFormattingPenalty); }
        }

        private const string SettingMultipleTranslationsPenalty = "MultipleTranslationsPenalty";

        /// <summary>
        /// Penalty for a source that has more than one translation.
        /// </summary>
        public Setting<int> MultipleTranslationsPenalty
        {
            get { return GetSetting<int>(SettingMultipleTranslationsPenalty, DefaultValue_MultipleTranslationsPenalty); }
        }

        private const string SettingAutoLocalizationPenalty = "AutoLocalizationPenalty";

        /// <summary>
        /// Penalty for automatically localized placeables.
        /// </summary>
        public Setting<int> AutoLocalizationPenalty
        {
            get { return GetSetting<int>(SettingAutoLocalizationPenalty, DefaultValue_AutoLocalizationPenalty); }
        }

        private const string SettingTextReplacementPenalty = "TextReplacementPenalty";

        /// <summary>
        /// Penalty for replaced text placeables.
        /// </summary>
        public Setting<int> TextReplacementPenalty
        {
            get { return GetSetting<int>(SettingTextReplacementPenalty, DefaultValue_TextReplacementPenalty); }
        }

        private const string SettingAlignmentPenalty = "AlignmentPenalty";

        /// <summary>
        /// Penalty for units that come from alignment.
        /// </summary>
        public Setting<int> AlignmentPenalty
        {
            get { return GetSetting<int>(SettingAlignmentPenalty, DefaultValue_AlignmentPenalty); }
        }

        private const string SettingCharacterWidthDifferencePenaltyEnabled = "CharacterWidthDifferencePenaltyEnabled";

        /// <summary>
        /// Whether the character width difference penalty applies.
        /// </summary>
        public Setting<bool> CharacterWidthDifferencePenaltyEnabled
        {
            get { return GetSetting<bool>(SettingCharacterWidthDifferencePenaltyEnabled, DefaultValue_CharacterWidthDifferencePenaltyEnabled); }
        }

        private const string SettingCharacterWidthDifferencePenalty = "CharacterWidthDifferencePenalty";

        /// <summary>
        /// Penalty for differences in character width (full- or half-width).
        /// </summary>
        public Setting<int> CharacterWidthDifferencePenalty
        {
            get { return GetSetting<int>(SettingCharacterWidthDifferencePenalty, DefaultValue_CharacterWidthDifferencePenalty); }
        }

        private const string SettingTranslatedTuStatusPenalty = "TranslatedTuStatusPenalty";

        /// <summary>
        /// Penalty for units with the status Translated.
        /// </summary>
        public Setting<int> TranslatedTuStatusPenalty
        {
            get { return GetSetting<int>(SettingTranslatedTuStatusPenalty, DefaultValue_TranslatedTuStatusPenalty); }
        }

        private const string SettingRejectedTranslationTuStatusPenalty = "RejectedTranslationTuStatusPenalty";

        /// <summary>
        /// Penalty for units with the status Translation Rejected.
        /// </summary>
        public Setting<int> RejectedTranslationTuStatusPenalty
        {
            get { return GetSetting<int>(SettingRejectedTranslationTuStatusPenalty, DefaultValue_RejectedTranslationTuStatusPenalty); }
        }

        private const string SettingApprovedTranslationTuStatusPenalty = "ApprovedTranslationTuStatusPenalty";

        /// <summary>
        /// Penalty for units with the status Translation Approved.
        /// </summary>
        public Setting<int> ApprovedTranslationTuStatusPenalty
        {
            get { return GetSetting<int>(SettingApprovedTranslationTuStatusPenalty, DefaultValue_ApprovedTranslationTuStatusPenalty); }
        }

        private const string SettingRejectedSignOffTuStatusPenalty = "RejectedSignOffTuStatusPenalty";

        /// <summary>
        /// Penalty for units with the status Sign-off Rejected.
        /// </summary>
        public Setting<int> RejectedSignOffTuStatusPenalty
        {
            get { return GetSetting<int>(SettingRejectedSignOffTuStatusPenalty, DefaultValue_RejectedSignOffTuStatusPenalty); }
        }

        private const string SettingApprovedSignOffTuStatusPenalty = "ApprovedSignOffTuStatusPenalty";

        /// <summary>
        /// Penalty for units with the status Signed Off.
        /// </summary>
        public Setting<int> ApprovedSignOffTuStatusPenalty
        {
            get { return GetSetting<int>(SettingApprovedSignOffTuStatusPenalty, DefaultValue_ApprovedSignOffTuStatusPenalty); }
        }

        private const string SettingNotTranslatedTuStatusPenalty = "NotTranslatedTuStatusPenalty";

        /// <summary>
        /// Penalty for units with the status Not Translated.
        /// </summary>
        public Setting<int> NotTranslatedTuStatusPenalty
        {
            get { return GetSetting<int>(SettingNotTranslatedTuStatusPenalty, DefaultValue_NotTranslatedTuStatusPenalty); }
        }

        private const string SettingDraftTuStatusPenalty = "DraftTuStatusPenalty";

        /// <summary>
        /// Penalty for units with the status Draft.
        /// </summary>
        public Setting<int> DraftTuStatusPenalty
        {
            get { return GetSetting<int>(SettingDraftTuStatusPenalty, DefaultValue_DraftTuStatusPenalty); }
        }

        private const string SettingDatesAutoLocalizationEnabled = "DatesAutoLocalizationEnabled";

        /// <summary>
        /// Whether dates are localized automatically.
        /// </summary>
        public Setting<bool> DatesAutoLocalizationEnabled
        {
            get { return GetSetting<bool>(SettingDatesAutoLocalizationEnabled, DefaultValue_DatesAutoLocalizationEnabled); }
        }

        private const string SettingTimesAutoLocalizationEnabled = "TimesAutoLocalizationEnabled";

        /// <summary>
        /// Whether times are localized automatically.
        /// </summary>
        public Setting<bool> TimesAutoLocalizationEnabled
        {
            get { return GetSetting<bool>(SettingTimesAutoLocalizationEnabled, DefaultValue_TimesAutoLocalizationEnabled); }
        }

        private const string SettingNumbersAutoLocalizationEnabled = "NumbersAutoLocalizationEnabled";

        /// <summary>
        /// Whether numbers are localized automatically.
        /// </summary>
        public Setting<bool> NumbersAutoLocalizationEnabled
        {
            get { return GetSetting<bool>(SettingNumbersAutoLocalizationEnabled, DefaultValue_NumbersAutoLocalizationEnabled); }
        }

        private const string SettingMeasurementsAutoLocalizationEnabled = "MeasurementsAutoLocalizationEnabled";

        /// <summary>
        /// Whether measurements are localized automatically.
        /// </summary>
        public Setting<bool> MeasurementsAutoLocalizationEnabled
        {
            get { return GetSetting<bool>(SettingMeasurementsAutoLocalizationEnabled, DefaultValue_MeasurementsAutoLocalizationEnabled); }
        }

        private const string SettingAcronymsAutoLocalizationEnabled = "AcronymsAutoLocalizationEnabled";

        /// <summary>
        /// Whether acronyms are localized automatically.
        /// </summary>
        public Setting<bool> AcronymsAutoLocalizationEnabled
        {
            get { return GetSetting<bool>(SettingAcronymsAutoLocalizationEnabled, DefaultValue_AcronymsAutoLocalizationEnabled); }
        }

        private const string SettingVariablesAutoLocalizationEnabled = "VariablesAutoLocalizationEnabled";

        /// <summary>
        /// Whether variables are localized automatically.
        /// </summary>
        public Setting<bool> VariablesAutoLocalizationEnabled
        {
            get { return GetSetting<bool>(SettingVariablesAutoLocalizationEnabled, DefaultValue_VariablesAutoLocalizationEnabled); }
        }

        private const string SettingAlphaNumericAutoLocalizationEnabled = "AlphaNumericAutoLocalizationEnabled";

        /// <summary>
        /// Whether alphanumeric strings are localized automatically.
        /// </summary>
        public Setting<bool> AlphaNumericAutoLocalizationEnabled
        {
            get { return GetSetting<bool>(SettingAlphaNumericAutoLocalizationEnabled, DefaultValue_AlphaNumericAutoLocalizationEnabled); }
        }

        private const string SettingMeasurementsFormattingMode = "MeasurementsFormattingMode";

        /// <summary>
        /// How the space between a number and its unit is written.
        /// </summary>
        public Setting<Settings.MeasurementsFormattingMode> MeasurementsFormattingMode
        {
            get { return GetSetting<Settings.MeasurementsFormattingMode>(SettingMeasurementsFormattingMode, DefaultValue_MeasurementsFormattingMode); }
        }

        private const string SettingMeasurementsFormattingCustomSpace = "MeasurementsFormattingCustomSpace";

        /// <summary>
        /// The separator written between a number and its unit with InsertSpecifiedSeparator.
        /// </summary>
        public Setting<char> MeasurementsFormattingCustomSpace
        {
            get { return GetSetting<char>(SettingMeasurementsFormattingCustomSpace, DefaultValue_MeasurementsFormattingCustomSpace); }
        }

        private const string SettingNumberGroupSeparator = "NumberGroupSeparator";

        /// <summary>
        /// Custom digit group separator; empty or null uses the target language's.
        /// </summary>
        public Setting<string> NumberGroupSeparator
        {
            get { return GetSetting<string>(SettingNumberGroupSeparator, DefaultValue_NumberGroupSeparator); }
        }

        private const string SettingNumberDecimalSeparator = "NumberDecimalSeparator";

        /// <summary>
        /// Custom decimal separator; empty or null uses the target language's.
        /// </summary>
        public Setting<string> NumberDecimalSeparator
        {
            get { return GetSetting<string>(SettingNumberDecimalSeparator, DefaultValue_NumberDecimalSeparator); }
        }

        private const string SettingCurrencyGroupSeparator = "CurrencyGroupSeparator";

        /// <summary>
        /// Custom currency digit group separator; empty or null uses the target language's.
        /// </summary>
        public Setting<string> CurrencyGroupSeparator
        {
            get { return GetSetting<string>(SettingCurrencyGroupSeparator, DefaultValue_CurrencyGroupSeparator); }
        }

        private const string SettingCurrencyDecimalSeparator = "CurrencyDecimalSeparator";

        /// <summary>
        /// Custom currency decimal separator; empty or null uses the target language's.
        /// </summary>
        public Setting<string> CurrencyDecimalSeparator
        {
            get { return GetSetting<string>(SettingCurrencyDecimalSeparator, DefaultValue_CurrencyDecimalSeparator); }
        }

        private const string SettingLongDatePattern = "LongDatePattern";

        /// <summary>
        /// Custom long date pattern; empty or null uses the target language's.
        /// </summary>
        public Setting<string> LongDatePattern
        {
            get { return GetSetting<string>(SettingLongDatePattern, DefaultValue_LongDatePattern); }
        }

        private const string SettingShortDatePattern = "ShortDatePattern";

        /// <summary>
        /// Custom short date pattern; empty or null uses the target language's.
        /// </summary>
        public Setting<string> ShortDatePattern
        {
            get { return GetSetting<string>(SettingShortDatePattern, DefaultValue_ShortDatePattern); }
        }

        private const string SettingLongTimePattern = "LongTimePattern";

        /// <summary>
        /// Custom long time pattern; empty or null uses the target language's.
        /// </summary>
        public Setting<string> LongTimePattern
        {
            get { return GetSetting<string>(SettingLongTimePattern, DefaultValue_LongTimePattern); }
        }

        private const string SettingShortTimePattern = "ShortTimePattern";

        /// <summary>
        /// Custom short time pattern; empty or null uses the target language's.
        /// </summary>
        public Setting<string> ShortTimePattern
        {
            get { return GetSetting<string>(SettingShortTimePattern, DefaultValue_ShortTimePattern); }
        }

        private const string SettingProjectSettings = "ProjectSettings";

        /// <summary>
        /// Field values written into the units that this project adds to or updates in a memory.
        /// </summary>
        public Setting<FieldValues> ProjectSettings
        {
            get { return GetSetting<FieldValues>(SettingProjectSettings); }
        }

        private const string SettingFilters = "Filters";

        /// <summary>
        /// Penalty filters applied to lookups; null when none are set.
        /// </summary>
        public Setting<List<Filter>> Filters
        {
            get { return GetSetting<List<Filter>>(SettingFilters); }
        }

        private const string SettingHardFilter = "HardFilter";

        /// <summary>
        /// Filter expression that a unit must match to be returned at all; null when none is set.
        /// </summary>
        public Setting<FilterExpression> HardFilter
        {
            get { return GetSetting<FilterExpression>(SettingHardFilter); }
        }
        #endregion

        #region Events

        /// <summary>
        /// Holds change notifications back until <see cref="ResumeEvents"/>, so a batch of
        /// changes is reported once; calls nest.
        /// </summary>
        public void SuspendEvents()
        {
            BeginEdit();
        }

        /// <summary>
        /// Ends a <see cref="SuspendEvents"/>; the last one reports the changes made meanwhile.
        /// </summary>
        public void ResumeEvents()
        {
            EndEdit();
        }
        #endregion

        #region Search settings

        /// <summary>
        /// Search settings of a normal (or full) translation lookup: minimum score, maximum
        /// results, the penalties and the filters of this group.
        /// </summary>
        public SearchSettings CreateTranslationSearchSettings()
        {
            return CreateTranslationSearchSettings(null);
        }

        /// <summary>
        /// As <see cref="CreateTranslationSearchSettings()"/>; <paramref name="targetCulture"/> is
        /// the target language of the memory searched: with one given, units of other
        /// sub-languages of that language are checked against it.
        /// </summary>
        public SearchSettings CreateTranslationSearchSettings(CultureInfo targetCulture)
        {
            var settings = CreateTranslationSearchSettingsWithoutFilters(targetCulture);
            if (Filters.Value != null)
            {
                foreach (var filter in Filters.Value)
                {
                    settings.AddFilter(filter);
                }
            }
            settings.HardFilter = HardFilter.Value;
            return settings;
        }

        /// <summary>
        /// Search settings of a translation lookup without the penalty filters and hard filter, as
        /// analysis uses them (filters would change the counts).
        /// </summary>
        public SearchSettings CreateTranslationSearchSettingsWithoutFilters()
        {
            return CreateTranslationSearchSettingsWithoutFilters(null);
        }

        /// <summary>
        /// As <see cref="CreateTranslationSearchSettingsWithoutFilters()"/> for a memory whose
        /// language is <paramref name="culture"/>.
        /// </summary>
        public SearchSettings CreateTranslationSearchSettingsWithoutFilters(CultureInfo culture)
        {
            var settings = new SearchSettings
            {
                Mode = TranslationFullSearch.Value ? SearchMode.FullSearch : SearchMode.NormalSearch,
                MinScore = TranslationMinimumMatchValue.Value,
                MaxResults = TranslationMaximumResults.Value,
                CheckMatchingSublanguages = culture != null,
                AutoLocalizationSettings = CreateAutoLocalizationSettings()
            };
            AddPenalty(settings, PenaltyType.MemoryTagsDeleted, MissingFormattingPenalty.Value);
            AddPenalty(settings, PenaltyType.TagMismatch, DifferentFormattingPenalty.Value);
            AddPenalty(settings, PenaltyType.MultipleTranslations, MultipleTranslationsPenalty.Value);
            AddPenalty(settings, PenaltyType.AutoLocalization, AutoLocalizationPenalty.Value);
            AddPenalty(settings, PenaltyType.TextReplacement, TextReplacementPenalty.Value);
            AddPenalty(settings, PenaltyType.Alignment, AlignmentPenalty.Value);
            if (CharacterWidthDifferencePenaltyEnabled.Value)
            {
                AddPenalty(settings, PenaltyType.CharacterWidthDifference, CharacterWidthDifferencePenalty.Value);
            }
            return settings;
        }

        /// <summary>
        /// The kinds of placeables switched off here are left as the memory has them; a measurement's
        /// unit is written after its number as <see cref="MeasurementsFormattingMode"/> says (taken from
        /// the document's or, with <see cref="LocalizationParametersSource.Manual"/>, the memory's).
        /// </summary>
        private AutoLocalizationSettings CreateAutoLocalizationSettings()
        {
            Settings.MeasurementsFormattingMode mode = MeasurementsFormattingMode.Value;
            return new AutoLocalizationSettings
            {
                DisableAutoSubstitution = (DatesAutoLocalizationEnabled.Value ? 0 : BuiltinRecognizers.RecognizeDates)
                    | (TimesAutoLocalizationEnabled.Value ? 0 : BuiltinRecognizers.RecognizeTimes)
                    | (NumbersAutoLocalizationEnabled.Value ? 0 : BuiltinRecognizers.RecognizeNumbers)
                    | (MeasurementsAutoLocalizationEnabled.Value ? 0 : BuiltinRecognizers.RecognizeMeasurements)
                    | (AcronymsAutoLocalizationEnabled.Value ? 0 : BuiltinRecognizers.RecognizeAcronyms)
                    | (VariablesAutoLocalizationEnabled.Value ? 0 : BuiltinRecognizers.RecognizeVariables)
                    | (AlphaNumericAutoLocalizationEnabled.Value ? 0 : BuiltinRecognizers.RecognizeAlphaNumeric),
                UnitSeparationMode = mode == Settings.MeasurementsFormattingMode.DeleteWhitespace ? UnitSeparationMode.UseNoSeparator
                    : mode == Settings.MeasurementsFormattingMode.InsertSpace ? UnitSeparationMode.UseSpace
                    : mode >= Settings.MeasurementsFormattingMode.InsertNonbreakingSpace ? UnitSeparationMode.UseSetSeparator
                    : UnitSeparationMode.UseDefaultSettings,
                UnitSeparator = mode == Settings.MeasurementsFormattingMode.InsertNonbreakingSpace ? '\u00A0'
                    : mode == Settings.MeasurementsFormattingMode.InsertSpecifiedSeparator ? MeasurementsFormattingCustomSpace.Value : null,
                LocalizationParametersSource = mode == Settings.MeasurementsFormattingMode.AutoFromMemory
                    ? LocalizationParametersSource.Manual : LocalizationParametersSource.ApplicationSettings
            };
        }

        /// <summary>
        /// A penalty of 0 takes nothing off, so it is left out.
        /// </summary>
        private static void AddPenalty(SearchSettings settings, PenaltyType type, int malus)
        {
            if (malus > 0)
            {
                settings.AddPenalty(type, malus);
            }
        }
        #endregion

        #region Setting defaults
        private const int DefaultValue_TranslationMinimumMatchValue = 70;
        private const int DefaultValue_TranslationMaximumResults = 5;
        private const bool DefaultValue_TranslationFullSearch = false;
        private const bool DefaultValue_TranslationSearchMainTranslationMemories = true;
        private const bool DefaultValue_LookupMtEvenIfTmHasMatch = false;
        private const int DefaultValue_MaximumContextSegments = 5;
        private const bool DefaultValue_OptimizeInteractiveServerBasedTmSearches = false;
        private const bool DefaultValue_OrderSearchResultsInReverseChronologicalOrder = false;
        private const int DefaultValue_ConcordanceMinimumMatchValue = 70;
        private const int DefaultValue_ConcordanceMaximumResults = 30;
        private const bool DefaultValue_EnablePartialSubsegmentMatching = true;
        private const int DefaultValue_DTAMinimumMatchLengthWords = 2;
        private const int DefaultValue_DTAMinimumSignificantWordsInMatch = 2;
        private const int DefaultValue_TDBMinimumMatchLengthWords = 2;
        private const int DefaultValue_TDBMinimumSignificantWordsInMatch = 1;
        private const int DefaultValue_MissingFormattingPenalty = 1;
        private const int DefaultValue_DifferentFormattingPenalty = 1;
        private const int DefaultValue_MultipleTranslationsPenalty = 1;
        private const int DefaultValue_AutoLocalizationPenalty = 0;
        private const int DefaultValue_TextReplacementPenalty = 0;
        private const int DefaultValue_AlignmentPenalty = 0;
        private const bool DefaultValue_CharacterWidthDifferencePenaltyEnabled = false;
        private const int DefaultValue_CharacterWidthDifferencePenalty = 0;
        private const int DefaultValue_TranslatedTuStatusPenalty = 0;
        private const int DefaultValue_RejectedTranslationTuStatusPenalty = 0;
        private const int DefaultValue_ApprovedTranslationTuStatusPenalty = 0;
        private const int DefaultValue_RejectedSignOffTuStatusPenalty = 0;
        private const int DefaultValue_ApprovedSignOffTuStatusPenalty = 0;
        private const int DefaultValue_NotTranslatedTuStatusPenalty = 0;
        private const int DefaultValue_DraftTuStatusPenalty = 0;
        private const bool DefaultValue_DatesAutoLocalizationEnabled = true;
        private const bool DefaultValue_TimesAutoLocalizationEnabled = true;
        private const bool DefaultValue_NumbersAutoLocalizationEnabled = true;
        private const bool DefaultValue_MeasurementsAutoLocalizationEnabled = true;
        private const bool DefaultValue_AcronymsAutoLocalizationEnabled = true;
        private const bool DefaultValue_VariablesAutoLocalizationEnabled = true;
        private const bool DefaultValue_AlphaNumericAutoLocalizationEnabled = true;
        private const Settings.MeasurementsFormattingMode DefaultValue_MeasurementsFormattingMode = Settings.MeasurementsFormattingMode.AutoFromMemory;
        private const char DefaultValue_MeasurementsFormattingCustomSpace = ' ';
        private const string DefaultValue_NumberGroupSeparator = null;
        private const string DefaultValue_NumberDecimalSeparator = null;
        private const string DefaultValue_CurrencyGroupSeparator = null;
        private const string DefaultValue_CurrencyDecimalSeparator = null;
        private const string DefaultValue_LongDatePattern = null;
        private const string DefaultValue_ShortDatePattern = null;
        private const string DefaultValue_LongTimePattern = null;
        private const string DefaultValue_ShortTimePattern = null;

        /// <summary>
        /// Each case returns a value boxed as the type of its Setting, because IsDefaultValue
        /// compares them with Equals.
        /// </summary>
        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case SettingTranslationMinimumMatchValue: return DefaultValue_TranslationMinimumMatchValue;
                case SettingTranslationMaximumResults: return DefaultValue_TranslationMaximumResults;
                case SettingTranslationFullSearch: return DefaultValue_TranslationFullSearch;
                case SettingTranslationSearchMainTranslationMemories: return DefaultValue_TranslationSearchMainTranslationMemories;
                case SettingLookupMtEvenIfTmHasMatch: return DefaultValue_LookupMtEvenIfTmHasMatch;
                case SettingMaximumContextSegments: return DefaultValue_MaximumContextSegments;
                case SettingOptimizeInteractiveServerBasedTmSearches: return DefaultValue_OptimizeInteractiveServerBasedTmSearches;
                case SettingOrderSearchResultsInReverseChronologicalOrder: return DefaultValue_OrderSearchResultsInReverseChronologicalOrder;
                case SettingConcordanceMinimumMatchValue: return DefaultValue_ConcordanceMinimumMatchValue;
                case SettingConcordanceMaximumResults: return DefaultValue_ConcordanceMaximumResults;
                case SettingEnablePartialSubsegmentMatching: return DefaultValue_EnablePartialSubsegmentMatching;
                case SettingDTAMinimumMatchLengthWords: return DefaultValue_DTAMinimumMatchLengthWords;
                case SettingDTAMinimumSignificantWordsInMatch: return DefaultValue_DTAMinimumSignificantWordsInMatch;
                case SettingTDBMinimumMatchLengthWords: return DefaultValue_TDBMinimumMatchLengthWords;
                case SettingTDBMinimumSignificantWordsInMatch: return DefaultValue_TDBMinimumSignificantWordsInMatch;
                case SettingMissingFormattingPenalty: return DefaultValue_MissingFormattingPenalty;
                case SettingDifferentFormattingPenalty: return DefaultValue_DifferentFormattingPenalty;
                case SettingMultipleTranslationsPenalty: return DefaultValue_MultipleTranslationsPenalty;
                case SettingAutoLocalizationPenalty: return DefaultValue_AutoLocalizationPenalty;
                case SettingTextReplacementPenalty: return DefaultValue_TextReplacementPenalty;
                case SettingAlignmentPenalty: return DefaultValue_AlignmentPenalty;
                case SettingCharacterWidthDifferencePenaltyEnabled: return DefaultValue_CharacterWidthDifferencePenaltyEnabled;
                case SettingCharacterWidthDifferencePenalty: return DefaultValue_CharacterWidthDifferencePenalty;
                case SettingTranslatedTuStatusPenalty: return DefaultValue_TranslatedTuStatusPenalty;
                case SettingRejectedTranslationTuStatusPenalty: return DefaultValue_RejectedTranslationTuStatusPenalty;
                case SettingApprovedTranslationTuStatusPenalty: return DefaultValue_ApprovedTranslationTuStatusPenalty;
                case SettingRejectedSignOffTuStatusPenalty: return DefaultValue_RejectedSignOffTuStatusPenalty;
                case SettingApprovedSignOffTuStatusPenalty: return DefaultValue_ApprovedSignOffTuStatusPenalty;
                case SettingNotTranslatedTuStatusPenalty: return DefaultValue_NotTranslatedTuStatusPenalty;
                case SettingDraftTuStatusPenalty: return DefaultValue_DraftTuStatusPenalty;
                case SettingDatesAutoLocalizationEnabled: return DefaultValue_DatesAutoLocalizationEnabled;
                case SettingTimesAutoLocalizationEnabled: return DefaultValue_TimesAutoLocalizationEnabled;
                case SettingNumbersAutoLocalizationEnabled: return DefaultValue_NumbersAutoLocalizationEnabled;
                case SettingMeasurementsAutoLocalizationEnabled: return DefaultValue_MeasurementsAutoLocalizationEnabled;
                case SettingAcronymsAutoLocalizationEnabled: return DefaultValue_AcronymsAutoLocalizationEnabled;
                case SettingVariablesAutoLocalizationEnabled: return DefaultValue_VariablesAutoLocalizationEnabled;
                case SettingAlphaNumericAutoLocalizationEnabled: return DefaultValue_AlphaNumericAutoLocalizationEnabled;
                case SettingMeasurementsFormattingMode: return DefaultValue_MeasurementsFormattingMode;
                case SettingMeasurementsFormattingCustomSpace: return DefaultValue_MeasurementsFormattingCustomSpace;
                case SettingNumberGroupSeparator: return DefaultValue_NumberGroupSeparator;
                case SettingNumberDecimalSeparator: return DefaultValue_NumberDecimalSeparator;
                case SettingCurrencyGroupSeparator: return DefaultValue_CurrencyGroupSeparator;
                case SettingCurrencyDecimalSeparator: return DefaultValue_CurrencyDecimalSeparator;
                case SettingLongDatePattern: return DefaultValue_LongDatePattern;
                case SettingShortDatePattern: return DefaultValue_ShortDatePattern;
                case SettingLongTimePattern: return DefaultValue_LongTimePattern;
                case SettingShortTimePattern: return DefaultValue_ShortTimePattern;
                default: return null;
            }
        }

        /// <summary>
        /// True when the setting holds its default value; ids of settings without a default
        /// (field values, filters) and unknown ids give false.
        /// </summary>
        public bool IsDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case SettingTranslationMinimumMatchValue: return GetDefaultValue(settingId).Equals(TranslationMinimumMatchValue.Value);
                case SettingTranslationMaximumResults: return GetDefaultValue(settingId).Equals(TranslationMaximumResults.Value);
                case SettingTranslationFullSearch: return GetDefaultValue(settingId).Equals(TranslationFullSearch.Value);
                case SettingTranslationSearchMainTranslationMemories: return GetDefaultValue(settingId).Equals(TranslationSearchMainTranslationMemories.Value);
                case SettingLookupMtEvenIfTmHasMatch: return GetDefaultValue(settingId).Equals(LookupMtEvenIfTmHasMatch.Value);
                case SettingMaximumContextSegments: return GetDefaultValue(settingId).Equals(MaximumContextSegments.Value);
                case SettingOptimizeInteractiveServerBasedTmSearches: return GetDefaultValue(settingId).Equals(OptimizeInteractiveServerBasedTmSearches.Value);
                case SettingOrderSearchResultsInReverseChronologicalOrder: return GetDefaultValue(settingId).Equals(OrderSearchResultsInReverseChronologicalOrder.Value);
                case SettingConcordanceMinimumMatchValue: return GetDefaultValue(settingId).Equals(ConcordanceMinimumMatchValue.Value);
                case SettingConcordanceMaximumResults: return GetDefaultValue(settingId).Equals(ConcordanceMaximumResults.Value);
                case SettingEnablePartialSubsegmentMatching: return GetDefaultValue(settingId).Equals(EnablePartialSubsegmentMatching.Value);
                case SettingDTAMinimumMatchLengthWords: return GetDefaultValue(settingId).Equals(DTAMinimumMatchLengthWords.Value);
                case SettingDTAMinimumSignificantWordsInMatch: return GetDefaultValue(settingId).Equals(DTAMinimumSignificantWordsInMatch.Value);
                case SettingTDBMinimumMatchLengthWords: return GetDefaultValue(settingId).Equals(TDBMinimumMatchLengthWords.Value);
                case SettingTDBMinimumSignificantWordsInMatch: return GetDefaultValue(settingId).Equals(TDBMinimumSignificantWordsInMatch.Value);
                case SettingMissingFormattingPenalty: return GetDefaultValue(settingId).Equals(MissingFormattingPenalty.Value);
                case SettingDifferentFormattingPenalty: return GetDefaultValue(settingId).Equals(DifferentFormattingPenalty.Value);
                case SettingMultipleTranslationsPenalty: return GetDefaultValue(settingId).Equals(MultipleTranslationsPenalty.Value);
                case SettingAutoLocalizationPenalty: return GetDefaultValue(settingId).Equals(AutoLocalizationPenalty.Value);
                case SettingTextReplacementPenalty: return GetDefaultValue(settingId).Equals(TextReplacementPenalty.Value);
                case SettingAlignmentPenalty: return GetDefaultValue(settingId).Equals(AlignmentPenalty.Value);
                case SettingCharacterWidthDifferencePenaltyEnabled: return GetDefaultValue(settingId).Equals(CharacterWidthDifferencePenaltyEnabled.Value);
                case SettingCharacterWidthDifferencePenalty: return GetDefaultValue(settingId).Equals(CharacterWidthDifferencePenalty.Value);
                case SettingTranslatedTuStatusPenalty: return GetDefaultValue(settingId).Equals(TranslatedTuStatusPenalty.Value);
                case SettingRejectedTranslationTuStatusPenalty: return GetDefaultValue(settingId).Equals(RejectedTranslationTuStatusPenalty.Value);
                case SettingApprovedTranslationTuStatusPenalty: return GetDefaultValue(settingId).Equals(ApprovedTranslationTuStatusPenalty.Value);
                case SettingRejectedSignOffTuStatusPenalty: return GetDefaultValue(settingId).Equals(RejectedSignOffTuStatusPenalty.Value);
                case SettingApprovedSignOffTuStatusPenalty: return GetDefaultValue(settingId).Equals(ApprovedSignOffTuStatusPenalty.Value);
                case SettingNotTranslatedTuStatusPenalty: return GetDefaultValue(settingId).Equals(NotTranslatedTuStatusPenalty.Value);
                case SettingDraftTuStatusPenalty: return GetDefaultValue(settingId).Equals(DraftTuStatusPenalty.Value);
                case SettingDatesAutoLocalizationEnabled: return GetDefaultValue(settingId).Equals(DatesAutoLocalizationEnabled.Value);
                case SettingTimesAutoLocalizationEnabled: return GetDefaultValue(settingId).Equals(TimesAutoLocalizationEnabled.Value);
                case SettingNumbersAutoLocalizationEnabled: return GetDefaultValue(settingId).Equals(NumbersAutoLocalizationEnabled.Value);
                case SettingMeasurementsAutoLocalizationEnabled: return GetDefaultValue(settingId).Equals(MeasurementsAutoLocalizationEnabled.Value);
                case SettingAcronymsAutoLocalizationEnabled: return GetDefaultValue(settingId).Equals(AcronymsAutoLocalizationEnabled.Value);
                case SettingVariablesAutoLocalizationEnabled: return GetDefaultValue(settingId).Equals(VariablesAutoLocalizationEnabled.Value);
                case SettingAlphaNumericAutoLocalizationEnabled: return GetDefaultValue(settingId).Equals(AlphaNumericAutoLocalizationEnabled.Value);
                case SettingMeasurementsFormattingMode: return GetDefaultValue(settingId).Equals(MeasurementsFormattingMode.Value);
                case SettingMeasurementsFormattingCustomSpace: return GetDefaultValue(settingId).Equals(MeasurementsFormattingCustomSpace.Value);
                case SettingNumberGroupSeparator: return Equals(DefaultValue_NumberGroupSeparator, NumberGroupSeparator.Value);
                case SettingNumberDecimalSeparator: return Equals(DefaultValue_NumberDecimalSeparator, NumberDecimalSeparator.Value);
                case SettingCurrencyGroupSeparator: return Equals(DefaultValue_CurrencyGroupSeparator, CurrencyGroupSeparator.Value);
                case SettingCurrencyDecimalSeparator: return Equals(DefaultValue_CurrencyDecimalSeparator, CurrencyDecimalSeparator.Value);
                case SettingLongDatePattern: return Equals(DefaultValue_LongDatePattern, LongDatePattern.Value);
                case SettingShortDatePattern: return Equals(DefaultValue_ShortDatePattern, ShortDatePattern.Value);
                case SettingLongTimePattern: return Equals(DefaultValue_LongTimePattern, LongTimePattern.Value);
                case SettingShortTimePattern: return Equals(DefaultValue_ShortTimePattern, ShortTimePattern.Value);
                default: return false;
            }
        }
        #endregion
    }
}
