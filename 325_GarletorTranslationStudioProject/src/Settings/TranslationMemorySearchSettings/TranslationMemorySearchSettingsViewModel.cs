/*
 * Backs a settings page for translation memory search. It holds each setting as a string (numbers)
 * or a bool (options) and validates them, then moves the values between a
 * TranslationMemorySettings object and the cascade item of the language direction or project
 * configuration. LoadValues copies the stored settings into the properties and then captures
 * defaults. Save parses the strings back into the settings, optionally first sending a telemetry
 * event and storing the stop-searching choice. Paired setters keep each minimum significant word
 * count no larger than its minimum match length.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemorySearchSettings
{
    /// <summary>
    /// Editable view model for the search settings page, validated through data annotation
    /// attributes and the custom minimum-score check below.
    /// </summary>
    public class TranslationMemorySearchSettingsViewModel : ValidationViewModelBase
    {
        /// <summary>
        /// BeginEdit opens an edit session on the settings before any value is loaded; Save reopens
        /// one and closes it with EndEdit after writing.
        /// </summary>
        public TranslationMemorySearchSettingsViewModel(TranslationMemorySettings tmSettings,
            TranslateTaskSettings translateTaskSettings, ILanguageDirection languageDirection, IProjectConfiguration projectConfiguration, ITelemetryService telemetryService)
        {
            _tmSettings = tmSettings;
            _translateTaskSettings = translateTaskSettings;
            _languageDirection = languageDirection;
            _projectConfiguration = projectConfiguration;
            _telemetryService = telemetryService;
            _tmSettings.BeginEdit();
        }

        /// <summary>
        /// The Default* properties are filled by SetDefaultValues. ResetUI copies them into the
        /// editable properties, and SendTelemetry compares against them to decide whether a change
        /// is worth reporting.
        /// </summary>
        public string DefaultTranslationMinimumMatchValue
        {
            get => Get<string>();
            set => Set(value);
        }

        public string DefaultTranslationMaximumResults
        {
            get => Get<string>();
            set => Set(value);
        }

        public string DefaultMaximumContextSegments
        {
            get => Get<string>();
            set => Set(value);
        }

        public bool DefaultTranslationFullSearch
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool DefaultTranslationSearchMainTranslationMemories
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool DefaultLookupMtEvenIfTmHasMatch
        {
            get => Get<bool>();
            set => Set(value);
        }

        public string DefaultTDBMinimumMatchLengthWords
        {
            get => Get<string>();
            set => Set(value);
        }

        public string DefaultTDBMinimumSignificantWordsInMatch
        {
            get => Get<string>();
            set => Set(value);
        }

        public bool DefaultEnablePartialSubsegmentMatching
        {
            get => Get<bool>();
            set => Set(value);
        }

        public string DefaultDTAMinimumMatchLengthWords
        {
            get => Get<string>();
            set => Set(value);
        }

        public string DefaultDTAMinimumSignificantWordsInMatch
        {
            get => Get<string>();
            set => Set(value);
        }

        public string DefaultConcordanceMinimumMatchValue
        {
            get => Get<string>();
            set => Set(value);
        }

        public string DefaultConcordanceMaximumResults
        {
            get => Get<string>();
            set => Set(value);
        }

        public bool DefaultOrderSearchResultsInReverseChronologicalOrder
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool DefaultOptimizeInteractiveServerBasedTmSearches
        {
            get => Get<bool>();
            set => Set(value);
        }

        /// <summary>
        /// Always false, because it mirrors DefaultStopSearchingWhenResultsFound.
        /// </summary>
        public bool DefaultShowMatchesFromFirstProviderChecked => DefaultStopSearchingWhenResultsFound;

        /// <summary>
        /// Constant false. It is the fallback in GetStopSearchingWhenResultsFound and the baseline
        /// for the two provider-choice telemetry entries.
        /// </summary>
        public bool DefaultStopSearchingWhenResultsFound => false;

        /// <summary>
        /// RangeAttribute converts the text to an integer before comparing, so "25" fails with the
        /// range message and "85" passes. The custom validation adds a second check against the
        /// pre-translate minimum match score.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "ValueRequiredValidation")]
        [Range(30, 100, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "RangeValidation_TranslationMinimumMatchValue")]
        [CustomValidation(typeof (TranslationMemorySearchSettingsViewModel), nameof(ValidateMimumumMatchScoreRange))]
        public string TranslationMinimumMatchValue
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Accepts 1 to 50 results; empty text fails the Required check first.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "ValueRequiredValidation")]
        [Range(1, 50, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "RangeValidation_TranslationMaximumResults")]
        public string TranslationMaximumResults
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Same 1 to 50 bounds as the maximum results, with its own range message.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "ValueRequiredValidation")]
        [Range(1, 50, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "RangeValidation_MaximumContextSegments")]
        public string MaximumContextSegments
        {
            get => Get<string>();
            set => Set(value);
        }

        public bool TranslationFullSearch
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool TranslationSearchMainTranslationMemories
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool LookupMtEvenIfTmHasMatch
        {
            get => Get<bool>();
            set => Set(value);
        }

        /// <summary>
        /// The TDB and DTA pairs each accept 1 to 10 words. Their setters adjust the partner value
        /// so that significant words never exceed match length.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "ValueRequiredValidation")]
        [Range(1, 10, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "RangeValidation_FragmentMatchingOptions")]
        public string TDBMinimumMatchLengthWords
        {
            get => Get<string>();
            set
            {
                Set(value);

                // validate min significant words
                if (TDBMinimumSignificantWordsInMatch == null) return;
                // Lowering the match length pulls the significant count down with it. With length
                // set to "2" and significant at "4", min(4, 2) is 2, so significant becomes "2".
                // That re-enters the significant setter, which computes max(2, 2) = 2, finds it
                // equal to the length and stops, so the pair settles after one round. The null
                // return above skips this while significant has no value yet. Both strings must
                // parse as integers here, or int.Parse throws FormatException.
                var minSignificant = Math.Min(int.Parse(TDBMinimumSignificantWordsInMatch), int.Parse(TDBMinimumMatchLengthWords)).ToString();
                if (TDBMinimumSignificantWordsInMatch != minSignificant) TDBMinimumSignificantWordsInMatch = minSignificant;
            }
        }

        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "ValueRequiredValidation")]
        [Range(1, 10, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "RangeValidation_FragmentMatchingOptions")]
        public string TDBMinimumSignificantWordsInMatch
        {
            get => Get<string>();
            set
            {
                Set(value);

                // validate min significant words
                if (TDBMinimumMatchLengthWords == null) return;
                // Raising the significant count pushes the length up. With significant set to "5"
                // and length at "3", max(3, 5) is 5, so length becomes "5". Its setter then sees
                // min(5, 5) = 5 and leaves significant alone. The null check above skips this
                // during first load, before the length has a value.
                var minMatchLength = Math
                    .Max(int.Parse(TDBMinimumMatchLengthWords), int.Parse(TDBMinimumSignificantWordsInMatch))
                    .ToString();
                if (TDBMinimumMatchLengthWords != minMatchLength) TDBMinimumMatchLengthWords = minMatchLength;
            }
        }

        public bool EnablePartialSubsegmentMatching
        {
            get => Get<bool>();
            set => Set(value);
        }

        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "ValueRequiredValidation")]
        [Range(1, 10, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "RangeValidation_FragmentMatchingOptions")]
        public string DTAMinimumMatchLengthWords
        {
            get => Get<string>();
            set
            {
                Set(value);

                // validate min significant words
                if (DTAMinimumSignificantWordsInMatch == null) return;
                // Same clamp as the TDB pair: a lower DTA match length lowers the DTA significant
                // count to match.
                var minSignificant = Math.Min(int.Parse(DTAMinimumSignificantWordsInMatch), int.Parse(DTAMinimumMatchLengthWords)).ToString();
                if (DTAMinimumSignificantWordsInMatch != minSignificant) DTAMinimumSignificantWordsInMatch = minSignificant;
            }
        }

        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "ValueRequiredValidation")]
        [Range(1, 10, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "RangeValidation_FragmentMatchingOptions")]
        public string DTAMinimumSignificantWordsInMatch
        {
            get => Get<string>();
            set
            {
                Set(value);

                // validate min significant words
                if (TDBMinimumMatchLengthWords == null) return;
                // Same as the TDB pair: a higher DTA significant count raises the DTA match length
                // to at least that value.
                var minMatchLength = Math.Max(int.Parse(DTAMinimumMatchLengthWords), int.Parse(DTAMinimumSignificantWordsInMatch)).ToString();
                if (DTAMinimumMatchLengthWords != minMatchLength) DTAMinimumMatchLengthWords = minMatchLength;
            }
        }

        /// <summary>
        /// Concordance minimum accepts 30 to 100, like the translation minimum, but has no
        /// pre-translate comparison.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "ValueRequiredValidation")]
        [Range(30, 100, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "RangeValidation_ConcordanceMinimumMatchValue")]
        public string ConcordanceMinimumMatchValue
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Accepts 1 to 99 concordance results.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "ValueRequiredValidation")]
        [Range(1, 99, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "RangeValidation_ConcordanceMaximumResults")]
        public string ConcordanceMaximumResults
        {
            get => Get<string>();
            set => Set(value);
        }

        public bool OrderSearchResultsInReverseChronologicalOrder
        {
            get => Get<bool>();
            set => Set(value);
        }

        /// <summary>
        /// ShowMatchesFromAllProvidersChecked and ShowMatchesFromFirstProviderChecked act as a
        /// radio pair, and StopSearchingWhenResultsFound sets both of them.
        /// </summary>
        public bool ShowMatchesFromAllProvidersChecked
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool ShowMatchesFromFirstProviderChecked
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool StopSearchingWhenResultsFound
        {
            // Has no storage of its own. It reads the stored value of
            // ShowMatchesFromFirstProviderChecked, and its setter writes both flags so that
            // exactly one of them is true.
            get => Get<bool>(nameof(ShowMatchesFromFirstProviderChecked));
            set
            {
                ShowMatchesFromAllProvidersChecked = !value;
                ShowMatchesFromFirstProviderChecked = value;
            }
        }

        public bool OptimizeInteractiveServerBasedTmSearches
        {
            get => Get<bool>();
            set => Set(value);
        }

        // Public methods for resetting and saving settings
        public void Reset()
        {
            // Order matters. ResetSettings returns each stored setting to its default. ResetUI
            // copies the Default* values captured at the last SetDefaultValues into the editable
            // properties. SetDefaultValues then recaptures the defaults and saves those
            // now-default UI values back into the settings.
            ResetSettings();

            ResetUI();

            SetDefaultValues();
        }

        private void ResetUI()
        {
            // Assignments go through the public setters, so each one raises change notification
            // and runs the pair clamping.
            TranslationMinimumMatchValue = DefaultTranslationMinimumMatchValue;
            TranslationMaximumResults = DefaultTranslationMaximumResults;
            MaximumContextSegments = DefaultMaximumContextSegments;
            TranslationFullSearch = DefaultTranslationFullSearch;
            TranslationSearchMainTranslationMemories = DefaultTranslationSearchMainTranslationMemories;
            LookupMtEvenIfTmHasMatch = DefaultLookupMtEvenIfTmHasMatch;
            TDBMinimumMatchLengthWords = DefaultTDBMinimumMatchLengthWords;
            TDBMinimumSignificantWordsInMatch = DefaultTDBMinimumSignificantWordsInMatch;
            EnablePartialSubsegmentMatching = DefaultEnablePartialSubsegmentMatching;
            DTAMinimumMatchLengthWords = DefaultDTAMinimumMatchLengthWords;
            DTAMinimumSignificantWordsInMatch = DefaultDTAMinimumSignificantWordsInMatch;
            ConcordanceMinimumMatchValue = DefaultConcordanceMinimumMatchValue;
            ConcordanceMaximumResults = DefaultConcordanceMaximumResults;
            OrderSearchResultsInReverseChronologicalOrder = DefaultOrderSearchResultsInReverseChronologicalOrder;            
            // The default is false, which selects the all-providers option and clears the
            // first-provider option.
            StopSearchingWhenResultsFound = DefaultStopSearchingWhenResultsFound;
            OptimizeInteractiveServerBasedTmSearches = DefaultOptimizeInteractiveServerBasedTmSearches;            
        }

        public void Save(bool sendTelemetry)
        {
            if (sendTelemetry)
            {
                // Telemetry must run before the writes below, because it compares the UI values
                // with the still-unchanged stored values. It also precedes
                // SaveStopSearchingWhenResultsFound, because it compares against the cascade
                // item's current value.
                SendTelemetry();
                SaveStopSearchingWhenResultsFound();
            }

            _tmSettings.BeginEdit();

            // int.Parse throws FormatException on empty or non-numeric text. Every numeric
            // property must therefore hold a valid integer, as the Required and Range checks
            // demand, before Save is called.
            _tmSettings.TranslationMinimumMatchValue.Value = int.Parse(TranslationMinimumMatchValue);
            _tmSettings.TranslationMaximumResults.Value = int.Parse(TranslationMaximumResults);
            _tmSettings.MaximumContextSegments.Value = int.Parse(MaximumContextSegments);
            _tmSettings.TranslationFullSearch.Value = TranslationFullSearch;
            _tmSettings.TranslationSearchMainTranslationMemories.Value = TranslationSearchMainTranslationMemories;
            _tmSettings.LookupMtEvenIfTmHasMatch.Value = LookupMtEvenIfTmHasMatch;
            _tmSettings.TDBMinimumMatchLengthWords.Value = int.Parse(TDBMinimumMatchLengthWords);
            _tmSettings.TDBMinimumSignificantWordsInMatch.Value = int.Parse(TDBMinimumSignificantWordsInMatch);
            _tmSettings.EnablePartialSubsegmentMatching.Value = EnablePartialSubsegmentMatching;
            _tmSettings.DTAMinimumMatchLengthWords.Value = int.Parse(DTAMinimumMatchLengthWords);
            _tmSettings.DTAMinimumSignificantWordsInMatch.Value = int.Parse(DTAMinimumSignificantWordsInMatch);
            _tmSettings.ConcordanceMinimumMatchValue.Value = int.Parse(ConcordanceMinimumMatchValue);
            _tmSettings.ConcordanceMaximumResults.Value = int.Parse(ConcordanceMaximumResults);
            _tmSettings.OrderSearchResultsInReverseChronologicalOrder.Value = OrderSearchResultsInReverseChronologicalOrder;
            _tmSettings.OptimizeInteractiveServerBasedTmSearches.Value = OptimizeInteractiveServerBasedTmSearches;

            _tmSettings.EndEdit();
        }

        public void LoadValues()
        {
            // Properties are filled first, and SetProperties also captures defaults. Only then is
            // the stop-searching choice read from the cascade item, since it is not held in the TM
            // settings.
            SetProperties();
            LoadStopSearchingWhenResultsFound();
        }

        public void SetProperties()
        {
            // The null-conditional gives a null string when the setting object is missing, which
            // the Required check then reports.
            TranslationMinimumMatchValue = _tmSettings.TranslationMinimumMatchValue?.Value.ToString();
            TranslationMaximumResults = _tmSettings.TranslationMaximumResults?.Value.ToString();
            MaximumContextSegments = _tmSettings.MaximumContextSegments?.Value.ToString();
            // Bool settings are assigned directly from the setting object, relying on its
            // conversion to its bool value.
            TranslationFullSearch = _tmSettings.TranslationFullSearch;
            TranslationSearchMainTranslationMemories = _tmSettings.TranslationSearchMainTranslationMemories;
            LookupMtEvenIfTmHasMatch = _tmSettings.LookupMtEvenIfTmHasMatch;
            // Length is assigned before significant words. On first load significant is still
            // null, so the length setter skips clamping. The significant setter then raises the
            // length if it is the larger value.
            TDBMinimumMatchLengthWords = _tmSettings.TDBMinimumMatchLengthWords?.Value.ToString();
            TDBMinimumSignificantWordsInMatch = _tmSettings.TDBMinimumSignificantWordsInMatch?.Value.ToString();
            EnablePartialSubsegmentMatching = _tmSettings.EnablePartialSubsegmentMatching;
            DTAMinimumMatchLengthWords = _tmSettings.DTAMinimumMatchLengthWords?.Value.ToString();
            DTAMinimumSignificantWordsInMatch = _tmSettings.DTAMinimumSignificantWordsInMatch?.Value.ToString();
            ConcordanceMinimumMatchValue = _tmSettings.ConcordanceMinimumMatchValue?.Value.ToString();
            ConcordanceMaximumResults = _tmSettings.ConcordanceMaximumResults?.Value.ToString();
            OrderSearchResultsInReverseChronologicalOrder = _tmSettings.OrderSearchResultsInReverseChronologicalOrder;
            OptimizeInteractiveServerBasedTmSearches = _tmSettings.OptimizeInteractiveServerBasedTmSearches;
            // SetDefaultValues resets the settings to read the defaults and then saves the values
            // just loaded back into them.
            SetDefaultValues();
        }

        /// <summary>
        /// Calls Reset on each of the fifteen stored settings. The stop-searching choice lives on a
        /// cascade item and is not touched here.
        /// </summary>
        private void ResetSettings()
        {
            _tmSettings.TranslationMinimumMatchValue.Reset();
            _tmSettings.TranslationMaximumResults.Reset();
            _tmSettings.MaximumContextSegments.Reset();
            _tmSettings.TranslationFullSearch.Reset();
            _tmSettings.TranslationSearchMainTranslationMemories.Reset();
            _tmSettings.LookupMtEvenIfTmHasMatch.Reset();
            _tmSettings.TDBMinimumMatchLengthWords.Reset();
            _tmSettings.TDBMinimumSignificantWordsInMatch.Reset();
            _tmSettings.EnablePartialSubsegmentMatching.Reset();
            _tmSettings.DTAMinimumMatchLengthWords.Reset();
            _tmSettings.DTAMinimumSignificantWordsInMatch.Reset();
            _tmSettings.ConcordanceMinimumMatchValue.Reset();
            _tmSettings.ConcordanceMaximumResults.Reset();
            _tmSettings.OrderSearchResultsInReverseChronologicalOrder.Reset();
            _tmSettings.OptimizeInteractiveServerBasedTmSearches.Reset();
        }

        private void SetDefaultValues()
        {
            // Resetting first makes the reads below return default values rather than the user's
            // values. The Save call at the end restores the user's values.
            ResetSettings();
            // With a language direction, each default comes from the freshly reset setting.
            // Without one, the built-in constant shown is used instead.
            DefaultTranslationMinimumMatchValue =
                (_languageDirection != null ? _tmSettings.TranslationMinimumMatchValue?.Value.ToString() : 70.ToString());
            DefaultTranslationMaximumResults =
                (_languageDirection != null ? _tmSettings.TranslationMaximumResults?.Value.ToString() : 5.ToString());
            DefaultMaximumContextSegments =
                (_languageDirection != null ? _tmSettings.MaximumContextSegments?.Value.ToString() : 1.ToString());
            // Without a language direction, these bool defaults are false through the
            // short-circuiting &&.
            DefaultTranslationFullSearch = (_languageDirection != null && _tmSettings.TranslationFullSearch);
            DefaultTranslationSearchMainTranslationMemories = (_languageDirection != null && _tmSettings.TranslationSearchMainTranslationMemories);
            DefaultLookupMtEvenIfTmHasMatch = (_languageDirection != null && _tmSettings.LookupMtEvenIfTmHasMatch);
            DefaultTDBMinimumMatchLengthWords =
                (_languageDirection != null ? _tmSettings.TDBMinimumMatchLengthWords?.Value.ToString() : 2.ToString());
            DefaultTDBMinimumSignificantWordsInMatch =
                (_languageDirection != null ? _tmSettings.TDBMinimumSignificantWordsInMatch?.Value.ToString() : 2.ToString());
            DefaultEnablePartialSubsegmentMatching = (_languageDirection != null && _tmSettings.EnablePartialSubsegmentMatching);
            DefaultDTAMinimumMatchLengthWords =
                (_languageDirection != null ? _tmSettings.DTAMinimumMatchLengthWords?.Value.ToString() : 3.ToString());
            DefaultDTAMinimumSignificantWordsInMatch =
                (_languageDirection != null ? _tmSettings?.DTAMinimumSignificantWordsInMatch?.Value.ToString() : 3.ToString());
            DefaultConcordanceMinimumMatchValue =
                (_languageDirection != null ? _tmSettings.ConcordanceMinimumMatchValue?.Value.ToString() : 70.ToString());
            DefaultConcordanceMaximumResults =
                (_languageDirection != null ? _tmSettings.ConcordanceMaximumResults?.Value.ToString() : 30.ToString());
            // Without a language direction, these two defaults are true through the
            // short-circuiting ||. With one, the reset setting's value is used.
            DefaultOrderSearchResultsInReverseChronologicalOrder =
                (_languageDirection == null || _tmSettings.OrderSearchResultsInReverseChronologicalOrder);
            DefaultOptimizeInteractiveServerBasedTmSearches =
                (_languageDirection == null || _tmSettings.OptimizeInteractiveServerBasedTmSearches);            
            // Writes the current UI values back over the reset done at the start, so the stored
            // settings keep what the page shows. Passing false skips telemetry and leaves the
            // cascade item untouched.
            Save(sendTelemetry: false);
        }

        /// <summary>
        /// The language direction's cascade item takes precedence over the project configuration's.
        /// If neither exists, the current property value is left unchanged.
        /// </summary>
        private void LoadStopSearchingWhenResultsFound()
        {
            if (_languageDirection != null && _languageDirection.CascadeItem != null)
            {
                StopSearchingWhenResultsFound = _languageDirection.CascadeItem.StopSearchingWhenResultsFound;
            }
            else if (_projectConfiguration != null && _projectConfiguration.CascadeItem != null)
            {
                StopSearchingWhenResultsFound = _projectConfiguration.CascadeItem.StopSearchingWhenResultsFound;
            }
        }

        /// <summary>
        /// Uses the same precedence as loading. It opens an edit on the cascade item only when the
        /// value differs, so an unchanged choice causes no edit.
        /// </summary>
        private void SaveStopSearchingWhenResultsFound()
        {
            if (_languageDirection != null && _languageDirection.CascadeItem != null)
            {
                if (_languageDirection.CascadeItem.StopSearchingWhenResultsFound != StopSearchingWhenResultsFound)
                {
                    _languageDirection.CascadeItem.BeginEdit();
                    _languageDirection.CascadeItem.StopSearchingWhenResultsFound = StopSearchingWhenResultsFound;
                    _languageDirection.CascadeItem.EndEdit();
                }
            }
            else if (_projectConfiguration != null && _projectConfiguration.CascadeItem != null)
            {
                if (_projectConfiguration.CascadeItem.StopSearchingWhenResultsFound != StopSearchingWhenResultsFound)
                {
                    _projectConfiguration.CascadeItem.BeginEdit();
                    _projectConfiguration.CascadeItem.StopSearchingWhenResultsFound = StopSearchingWhenResultsFound;
                    _projectConfiguration.CascadeItem.EndEdit();
                }
            }
        }

        /// <summary>
        /// Reports the stored choice used as the "old" value in telemetry, with the same
        /// precedence, falling back to the constant default of false.
        /// </summary>
        private bool GetStopSearchingWhenResultsFound()
        {
            if (_languageDirection != null && _languageDirection.CascadeItem != null)
            {
                return _languageDirection.CascadeItem.StopSearchingWhenResultsFound;
            }

            if (_projectConfiguration != null && _projectConfiguration.CascadeItem != null)
            {
                return _projectConfiguration.CascadeItem.StopSearchingWhenResultsFound;
            }

            return DefaultStopSearchingWhenResultsFound;
        }

        /// <summary>
        /// Entry point named by CustomValidation. It receives the property value and the context,
        /// casts the context's object instance to this view model and delegates to the instance
        /// overload.
        /// </summary>
        public static ValidationResult ValidateMimumumMatchScoreRange(object obj, ValidationContext context)
        {
            var viewModel = (TranslationMemorySearchSettingsViewModel) context.ObjectInstance;
            return viewModel.ValidateMimumumMatchScoreRange((string) obj);
        }

        private ValidationResult ValidateMimumumMatchScoreRange(string value)
        {
            int intValue;

            // Unparseable text counts as valid here and is left to the Required and Range checks.
            // With a pre-translate minimum of 75, "75" passes but "80" returns the warning result.
            var valid = !int.TryParse(value, out intValue) || intValue <= _translateTaskSettings.MinimumMatchScore.Value;
            var validationResult = valid
                ? ValidationResult.Success
                : new ValidationResult(
                    StringResources.TranslationMemorySearchSettingsPageControl_Warning_MinimumMatchScoreAbovePreTranslateValue);

            return validationResult;
        }

        private void SendTelemetry()
        {
            // Each entry holds the new value only if it differs from both the default and the
            // stored value; otherwise the entry holds null.
            var trackingEvent = new TrackingEvent("TM Search Settings Changed");
            trackingEvent.Properties.Add("Minimum match value",
                GetSettingValueChanged(TranslationMinimumMatchValue, DefaultTranslationMinimumMatchValue, _tmSettings.TranslationMinimumMatchValue.Value));
            trackingEvent.Properties.Add("Maximum number of hits",
                GetSettingValueChanged(TranslationMaximumResults, DefaultTranslationMaximumResults, _tmSettings.TranslationMaximumResults.Value));
            trackingEvent.Properties.Add("Number of context segments",
                GetSettingValueChanged(MaximumContextSegments, DefaultMaximumContextSegments, _tmSettings.MaximumContextSegments.Value));
            trackingEvent.Properties.Add("Search for fuzzy matches even if exact match found",
                GetSettingValueChanged(TranslationFullSearch, DefaultTranslationFullSearch, _tmSettings.TranslationFullSearch.Value));
            trackingEvent.Properties.Add("Search both project and main translation memories",
                GetSettingValueChanged(TranslationSearchMainTranslationMemories, DefaultTranslationSearchMainTranslationMemories, _tmSettings.TranslationSearchMainTranslationMemories.Value));
            trackingEvent.Properties.Add("Look up segments in MT even if a TM match has been found",
                GetSettingValueChanged(LookupMtEvenIfTmHasMatch, DefaultLookupMtEvenIfTmHasMatch, _tmSettings.LookupMtEvenIfTmHasMatch.Value));
            trackingEvent.Properties.Add("Minimum words for a match, Whole TU",
                GetSettingValueChanged(TDBMinimumMatchLengthWords, DefaultTDBMinimumMatchLengthWords,
                    _tmSettings.TDBMinimumMatchLengthWords.Value));
            trackingEvent.Properties.Add("Minimum significant words in a match, Whole TU",
                GetSettingValueChanged(TDBMinimumSignificantWordsInMatch, DefaultTDBMinimumSignificantWordsInMatch,
                    _tmSettings.TDBMinimumSignificantWordsInMatch.Value));
            trackingEvent.Properties.Add("TU Fragment Check",
                GetSettingValueChanged(EnablePartialSubsegmentMatching, DefaultEnablePartialSubsegmentMatching,
                    _tmSettings.EnablePartialSubsegmentMatching.Value));
            trackingEvent.Properties.Add("Minimum words for a match, TU Fragment",
                GetSettingValueChanged(DTAMinimumMatchLengthWords, DefaultDTAMinimumMatchLengthWords,
                    _tmSettings.DTAMinimumMatchLengthWords.Value));
            trackingEvent.Properties.Add("Minimum significant words in a match, TU Fragment",
                GetSettingValueChanged(DTAMinimumSignificantWordsInMatch, DefaultDTAMinimumSignificantWordsInMatch,
                    _tmSettings.DTAMinimumSignificantWordsInMatch.Value));
            trackingEvent.Properties.Add("Concordance Minimum Match Value",
                GetSettingValueChanged(ConcordanceMinimumMatchValue, DefaultConcordanceMinimumMatchValue,
                    _tmSettings.ConcordanceMinimumMatchValue.Value));
            trackingEvent.Properties.Add("Concordance Maximum number of hits",
                GetSettingValueChanged(ConcordanceMaximumResults, DefaultConcordanceMaximumResults,
                    _tmSettings.ConcordanceMaximumResults.Value));
            trackingEvent.Properties.Add("Show most recent translations first",
                GetSettingValueChanged(OrderSearchResultsInReverseChronologicalOrder,
                    DefaultOrderSearchResultsInReverseChronologicalOrder,
                    _tmSettings.OrderSearchResultsInReverseChronologicalOrder.Value));
            // The all-providers flag is the inverse of stop-searching, so its default and stored
            // values are compared in negated form.
            trackingEvent.Properties.Add("Show best matches from all providers",
                GetSettingValueChanged(ShowMatchesFromAllProvidersChecked, !DefaultStopSearchingWhenResultsFound,
                    !GetStopSearchingWhenResultsFound()));
            trackingEvent.Properties.Add("Only show matches from first provider that returns matches",
                GetSettingValueChanged(ShowMatchesFromFirstProviderChecked, DefaultStopSearchingWhenResultsFound,
                    GetStopSearchingWhenResultsFound()));                    
            trackingEvent.Properties.Add("Optimize interactive server-based TM searches",
                GetSettingValueChanged(OptimizeInteractiveServerBasedTmSearches, DefaultOptimizeInteractiveServerBasedTmSearches, _tmSettings.OptimizeInteractiveServerBasedTmSearches.Value));
            

            // The event is sent only when at least one entry is non-null. The null entries stay in
            // the event that is sent.
            var propertiesChanged = trackingEvent.Properties.Where(s => s.Value != null).ToList();

            if (propertiesChanged.Count > 0)
            {
                _telemetryService.TrackEvent(trackingEvent);
            }
        }

        /// <summary>
        /// Compares values by their ToString text, so bools compare as "True" and "False". With
        /// default "70" and stored "70", a new value of "80" returns "80", while a new value of
        /// "70" returns null. With default "70" and stored "85", a new value of "85" returns null
        /// because it matches the stored value.
        /// </summary>
        private string GetSettingValueChanged(object newSettingValue, object defaultSettingValue, object oldSettingValue)
        {
            if (newSettingValue.ToString().Equals(defaultSettingValue.ToString()) ||
                newSettingValue.ToString().Equals(oldSettingValue.ToString()))
            {
                return null;
            }
            return newSettingValue.ToString();
        }

        // Private variables     
        private readonly TranslationMemorySettings _tmSettings;
        /// <summary>
        /// Supplies the pre-translate minimum match score used by the custom validation of the
        /// translation minimum.
        /// </summary>
        private readonly TranslateTaskSettings _translateTaskSettings;
        /// <summary>
        /// When this is null, defaults come from the built-in constants, and the stop-searching
        /// choice comes from the project configuration.
        /// </summary>
        private readonly ILanguageDirection _languageDirection;
        private readonly IProjectConfiguration _projectConfiguration;
        private readonly ITelemetryService _telemetryService;
    }
}
