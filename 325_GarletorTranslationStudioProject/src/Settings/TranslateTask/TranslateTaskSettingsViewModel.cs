/*
 * Backs the translate task settings page. On construction it copies the stored
 * TranslateTaskSettings into bindable properties, which the UI edits. Save writes them back inside
 * a BeginEdit/EndEdit pair, and Reset restores the stored defaults and reloads them. Setters keep
 * dependent options consistent, so turning off a confirm or overwrite option also clears its lock
 * or overwrite-perfect option. Two event-aggregator subscriptions and Activate track whether the
 * cascade has a machine translation provider, and move the no-match choice off automated
 * translation when it has none. Dispose releases the subscriptions, and the minimum match score is
 * validated against the translation memory settings' own minimum.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory.Events;
using ProjectCascadeItem = Garletor.ProjectApi.ProjectCascadeItem;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslateTask
{
    /// <summary>
    /// Holds two groups of exclusive choices as separate booleans. LeaveTargetSegmentEmpty,
    /// CopySourceToTarget and ApplyAutomatedTranslation form the no-match action.
    /// OverwriteExistingTranslation, KeepExistingTranslation and
    /// OverwriteExistingTranslationIfBetterMatch form the overwrite mode. LoadValues builds each
    /// group from one stored enum, and Save maps it back to one.
    /// </summary>
    public class TranslateTaskSettingsViewModel : ValidationViewModelBase, IDisposable
    {
        /// <summary>
        /// Default values
        /// </summary>
        public string DefaultMinimumMatchValue => 100.ToString();

        /// <summary>
        /// These defaults, like DefaultMinimumMatchValue above, equal the values ResetUI assigns,
        /// either as literals or by reading these properties.
        /// </summary>
        public bool DefaultLockContextMatchSegments => false;

        public bool DefaultConfirmAfterApplyingInContextExactMatch => true;

        public bool DefaultLockExactMatchSegments => false;

        public bool DefaultConfirmAfterApplyingExactMatch => true;

        public bool DefaultLeaveTargetSegmentEmpty => true;

        public bool DefaultCopySourceToTarget => false;

        public bool DefaultApplyAutomatedTranslation => false;

        public bool DefaultOverwritePerfectMatch => false;

        public bool DefaultOverwriteExistingTranslation => false;

        public bool DefaultKeepExistingTranslation => false;

        public bool DefaultOverwriteExistingTranslationIfBetterMatch => true;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tmSettings">TranslationMemorySettings</param>
        /// <param name="translateTaskSettings">TranslateTaskSettings</param>
        /// <param name="eventAggregator">EventAggregator</param>
        public TranslateTaskSettingsViewModel(TranslationMemorySettings tmSettings, TranslateTaskSettings translateTaskSettings,
            IEventAggregator eventAggregator, ITranslationProviderService translationProviderService, ILogger<TranslateTaskSettingsViewModel> log)
        {
            // _tmSettings is read only by validation, for its minimum match value, while
            // _translateSettings is both the source for LoadValues and the target for Save and
            // ResetSettings.
            _tmSettings = tmSettings;
            _translateSettings = translateTaskSettings;
            _translationProviderService = translationProviderService;
            _log = log;

            // Values are loaded before the subscriptions below exist, so the MT provider handlers
            // only act on properties already filled from stored settings.
            LoadValues();

            // Each subscription returns an IDisposable kept in a readonly field, and Dispose must
            // be called to detach these handlers from the aggregator.
            _mtProviderAddedSubscription = eventAggregator.GetEvent<FirstMachineTranslationProviderAddedEvent>().Subscribe(MtProviderAddedHandler);
            _noMoreMtProvidersSubscription = eventAggregator.GetEvent<NoMachineTranslationProvidersEvent>().Subscribe(NoMoreMtProvidersHandler);
        }

        /// <summary>
        /// Settings
        /// </summary>

        [CustomValidation(typeof(TranslateTaskSettingsViewModel), "ValidateMimumumMatchScoreRange")]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = nameof(StringResources.ValueRequiredValidation))]
        public int MinimumMatchValue
        {
            // Checked by ValidateMimumumMatchScoreRange through the CustomValidation attribute
            // above, which names the static overload by string.
            get => Get<int>();
            set => Set(value);
        }

        public bool LockContextMatchSegments
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool ConfirmAfterApplyingInContextExactMatch
        {
            get => Get<bool>();
            set
            {
                // Clearing confirmation forces LockContextMatchSegments off. LoadValues sets the
                // lock before this option, so a stored lock of true with confirmation false loads
                // as lock false.
                Set(value);

                if (!ConfirmAfterApplyingInContextExactMatch)
                {
                    LockContextMatchSegments = false;
                }
            }
        }

        public bool LockExactMatchSegments
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool ConfirmAfterApplyingExactMatch
        {
            get => Get<bool>();
            set
            {
                // Same rule as the in-context pair: clearing exact-match confirmation forces
                // LockExactMatchSegments off. It also runs during LoadValues, after the lock was
                // loaded.
                Set(value);

                if (!ConfirmAfterApplyingExactMatch)
                {
                    LockExactMatchSegments = false;
                }
            }
        }

        public bool LeaveTargetSegmentEmpty
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool CopySourceToTarget
        {
            get => Get<bool>();
            set => Set(value);
        }

        /// <summary>
        /// Apply automated translation
        /// </summary>
        public bool ApplyAutomatedTranslation
        {
            get => Get<bool>();
            set => Set(value);
        }

        /// <summary>
        /// Not loaded from or saved to settings; it is assigned only by Activate, from the scan of
        /// the current cascade.
        /// </summary>
        public bool CanMachineTranslate
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool OverwritePerfectMatch
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool OverwriteExistingTranslation
        {
            get => Get<bool>();
            set
            {
                // Turning overwrite off also turns off OverwritePerfectMatch, which Save then
                // stores as its own separate setting.
                Set(value);

                if (!OverwriteExistingTranslation)
                {
                    OverwritePerfectMatch = false;
                }
            }
        }

        public bool KeepExistingTranslation
        {
            get => Get<bool>();
            set => Set(value);
        }
        

        public bool OverwriteExistingTranslationIfBetterMatch
        {
            get => Get<bool>();
            set => Set(value);
        }

        private readonly TranslationMemorySettings _tmSettings;
        private readonly TranslateTaskSettings _translateSettings;

        private readonly IDisposable _mtProviderAddedSubscription;
        private readonly IDisposable _noMoreMtProvidersSubscription;
        private readonly ITranslationProviderService _translationProviderService;
        private readonly ILogger<TranslateTaskSettingsViewModel> _log;

        /// <summary>
        /// Method loads saved settings
        /// </summary>
        private void LoadValues()
        {
            // Every assignment goes through the property setters, so the dependent-clearing logic
            // in the confirm and overwrite setters runs while loading.
            MinimumMatchValue = _translateSettings.MinimumMatchScore.Value;
            LockContextMatchSegments = _translateSettings.LockContextMatchSegments.Value;
            ConfirmAfterApplyingInContextExactMatch = _translateSettings.ConfirmAfterApplyingInContextExactMatch.Value;
            LockExactMatchSegments = _translateSettings.LockExactMatchSegments.Value;
            ConfirmAfterApplyingExactMatch = _translateSettings.ConfirmAfterApplyingExactMatch.Value;
            // Each flag compares the same stored enum with one option, so at most one of the three
            // is true. For example, a stored CopySource yields false, true, false for empty, copy
            // and automated.
            LeaveTargetSegmentEmpty =
                _translateSettings.NoTranslationMemoryMatchFoundAction.Value ==
                NoTranslationMemoryMatchFoundAction.LeaveEmpty;
            CopySourceToTarget =
                _translateSettings.NoTranslationMemoryMatchFoundAction.Value ==
                NoTranslationMemoryMatchFoundAction.CopySource;
            ApplyAutomatedTranslation =
                _translateSettings.NoTranslationMemoryMatchFoundAction.Value ==
                NoTranslationMemoryMatchFoundAction.ApplyAutomatedTranslation;
            OverwritePerfectMatch = _translateSettings.OverwritePerfectMatch.Value;
            // Same pattern for TranslationOverwriteMode: Overwrite, KeepExisting and
            // TMMatchValueComparison each turn on exactly one of the three flags.
            OverwriteExistingTranslation = _translateSettings.TranslationOverwriteMode.Value ==
                                           TranslationUpdateMode.Overwrite;
            KeepExistingTranslation = _translateSettings.TranslationOverwriteMode.Value ==
                                           TranslationUpdateMode.KeepExisting;
            OverwriteExistingTranslationIfBetterMatch = _translateSettings.TranslationOverwriteMode.Value ==
                                           TranslationUpdateMode.TMMatchValueComparison;
        }

        /// <summary>
        /// Method resets settings and sets default values to UI
        /// </summary>
        public void Reset()
        {
            // Stored settings are reset first, then the UI gets fixed defaults. LoadValues then
            // replaces every one of those properties with what the reset settings now hold, so the
            // screen ends up showing the stored defaults.
            ResetSettings();
            ResetUI();
            LoadValues();
        }

        /// <summary>
        /// Method set default values to UI
        /// </summary>
        private void ResetUI()
        {
            // These literals match DefaultMinimumMatchValue and the next four Default properties;
            // the remaining options read their Default properties directly.
            MinimumMatchValue = 100;
            LockContextMatchSegments = false;
            ConfirmAfterApplyingInContextExactMatch = true;
            LockExactMatchSegments = false;
            ConfirmAfterApplyingExactMatch = true;
            LeaveTargetSegmentEmpty = DefaultLeaveTargetSegmentEmpty;
            CopySourceToTarget = DefaultCopySourceToTarget;
            ApplyAutomatedTranslation = DefaultApplyAutomatedTranslation;
            OverwritePerfectMatch = DefaultOverwritePerfectMatch;
            OverwriteExistingTranslation = DefaultOverwriteExistingTranslation;
            KeepExistingTranslation = DefaultKeepExistingTranslation;
            OverwriteExistingTranslationIfBetterMatch = DefaultOverwriteExistingTranslationIfBetterMatch;
        }

        /// <summary>
        /// Method resets saved settings
        /// </summary>
        private void ResetSettings()
        {
            // Calls Reset on each stored setting directly, without the BeginEdit/EndEdit pair that
            // Save uses.
            _translateSettings.MinimumMatchScore.Reset();
            _translateSettings.LockContextMatchSegments.Reset();
            _translateSettings.ConfirmAfterApplyingInContextExactMatch.Reset();
            _translateSettings.LockExactMatchSegments.Reset();
            _translateSettings.ConfirmAfterApplyingExactMatch.Reset();
            _translateSettings.NoTranslationMemoryMatchFoundAction.Reset();
            _translateSettings.OverwritePerfectMatch.Reset();
            _translateSettings.TranslationOverwriteMode.Reset();
            _translateSettings.TranslationOverwriteMode.Reset();
        }

        public void Save()
        {
            // Writes are grouped between BeginEdit and EndEdit. The plain options are copied one
            // to one, while the two flag groups are mapped back to enum values below.
            _translateSettings.BeginEdit();

            _translateSettings.MinimumMatchScore.Value = MinimumMatchValue;
            _translateSettings.LockContextMatchSegments.Value = LockContextMatchSegments;
            _translateSettings.ConfirmAfterApplyingInContextExactMatch.Value =
                ConfirmAfterApplyingInContextExactMatch;
            _translateSettings.LockExactMatchSegments.Value = LockExactMatchSegments;
            _translateSettings.ConfirmAfterApplyingExactMatch.Value = ConfirmAfterApplyingExactMatch;
            _translateSettings.OverwritePerfectMatch.Value = OverwritePerfectMatch;

            // save no translation found setting
            if (LeaveTargetSegmentEmpty)
            {
                // The first true flag wins, in the order empty, copy, automated. If both
                // LeaveTargetSegmentEmpty and ApplyAutomatedTranslation are true, LeaveEmpty is
                // stored. If none is true, the stored action keeps its previous value.
                _translateSettings.NoTranslationMemoryMatchFoundAction.Value =
                    NoTranslationMemoryMatchFoundAction.LeaveEmpty;
            }
            else if (CopySourceToTarget)
            {
                _translateSettings.NoTranslationMemoryMatchFoundAction.Value =
                    NoTranslationMemoryMatchFoundAction.CopySource;
            }
            else if (ApplyAutomatedTranslation)
            {
                _translateSettings.NoTranslationMemoryMatchFoundAction.Value =
                    NoTranslationMemoryMatchFoundAction.ApplyAutomatedTranslation;
            }

            // save existing translation overwrite mode
            if (OverwriteExistingTranslation)
            {
                // Same first-true-wins order for the overwrite mode: overwrite, then keep, then
                // match comparison. If none of the three is set, the stored mode is left
                // unchanged.
                _translateSettings.TranslationOverwriteMode.Value =
                    TranslationUpdateMode.Overwrite;
            }
            else if (KeepExistingTranslation)
            {
                _translateSettings.TranslationOverwriteMode.Value =
                    TranslationUpdateMode.KeepExisting;
            }
            else if (OverwriteExistingTranslationIfBetterMatch)
            {
                _translateSettings.TranslationOverwriteMode.Value =
                    TranslationUpdateMode.TMMatchValueComparison;
            }

            _translateSettings.EndEdit();
        }

        /// <summary>
        /// Updates MT options based on Language Direction or Project Settings
        /// </summary>
        public void Activate(ILanguageDirection languageDirection, IProjectConfiguration projectConfiguration)
        {
            // A language direction takes precedence over the project configuration, and both use
            // the same cascade scan.
            if (languageDirection != null)
            {
                CanMachineTranslate = UpdateCanMachineTranslate(languageDirection.CascadeItem);
            }
            else if (projectConfiguration != null)
            {
                CanMachineTranslate = UpdateCanMachineTranslate(projectConfiguration.CascadeItem);
            }
            else
            {
                // With neither source, machine translation counts as unavailable, and a selected
                // automated translation is switched to leaving the target empty.
                CanMachineTranslate = false;
                UpdateMachineTranslationOption();
            }
        }

        public void Dispose()
        {
            _mtProviderAddedSubscription.Dispose();
            _noMoreMtProvidersSubscription.Dispose();
        }

        /// <summary>
        /// Validate the Minimum Match Value against Translation MinimumMatch Value
        /// </summary>
        public static ValidationResult ValidateMimumumMatchScoreRange(object obj,
            ValidationContext context)
        {
            // The attribute passes the validated value and a context whose ObjectInstance is this
            // view model. The value is cast to int and checked by the private instance overload.
            var me = (TranslateTaskSettingsViewModel)context.ObjectInstance;
            return me.ValidateMimumumMatchScoreRange((int) obj);
        }

        private void UpdateMachineTranslationOption()
        {
            // Setting LeaveTargetSegmentEmpty does not clear ApplyAutomatedTranslation here. Save
            // tests LeaveTargetSegmentEmpty first, so LeaveEmpty is what gets stored.
            if (!CanMachineTranslate && 
                ApplyAutomatedTranslation)
            {
                LeaveTargetSegmentEmpty = true;
            }
        }

        private bool UpdateCanMachineTranslate(ProjectCascadeItem projectCascadeItem)
        {
            // Returns true at the first cascade entry whose main provider uses machine translation
            // or Asian language machine translation. File-based translation memories are skipped
            // without loading a provider, and an empty cascade returns false.
            foreach (ProjectCascadeEntryItem projectCascadeEntryItem in projectCascadeItem.CascadeEntryItems)
            {
                try
                {
                    if (FileBasedTranslationMemory.IsFileBasedTranslationMemory(projectCascadeEntryItem.MainTranslationProviderItem.Uri))
                    {
                        continue;
                    }

                    var mainTranslationProviderItem = projectCascadeEntryItem.MainTranslationProviderItem;
                    var provider = GetTranslationProvider(mainTranslationProviderItem);
                    if (provider.TranslationMethod == TranslationMethod.MachineTranslation ||
                        provider.TranslationMethod == TranslationMethod.AsianLanguageMachineTranslation)
                    {
                        return true;
                    }
                }
                catch (Exception e)
                {
                    // A failure on one entry is logged with its provider URI, and the scan
                    // continues with the next entry rather than aborting the whole check.
                    _log.LogError(e, $"{projectCascadeEntryItem.MainTranslationProviderItem.Uri}");
                }
            }
            return false;
        } 

        private ITranslationProvider GetTranslationProvider(ITranslationProviderItem translationProviderItem)
        {
            // The provider comes from the service's shared cache, keyed by the item's URI and
            // state, with the service's credential store passed along.
            var credentialsStore = _translationProviderService.TranslationProviderCredentialStore;
            var cache = _translationProviderService.TranslationProviderCache;

            return cache.GetTranslationProvider(
                translationProviderItem.Uri,
                translationProviderItem.State,
                credentialsStore,
                false);
        }

        private void MtProviderAddedHandler(FirstMachineTranslationProviderAddedEvent a)
        {
           // Adding the first MT provider selects automated translation as the no-match action,
           // without changing the other two flags.
           ApplyAutomatedTranslation = true;
        }

        private void NoMoreMtProvidersHandler(NoMachineTranslationProvidersEvent a)
        {
            // Losing the last MT provider switches the choice to leaving the target empty only
            // when automated translation was selected; copy-source and leave-empty choices are
            // left alone.
            if (ApplyAutomatedTranslation)
            {
                LeaveTargetSegmentEmpty = true;
            }
        }

        private ValidationResult ValidateMimumumMatchScoreRange(int value)
        {
            // For example, with a translation memory minimum of 70, a value of 65 fails with the
            // below-translation-value message, while 70 or higher passes.
            if (value < _tmSettings.TranslationMinimumMatchValue.Value)
            {
                return new ValidationResult(StringResources
                    .TranslateTaskSettingsControl_Error_PreTranslateMinimumMatchScoreBelowTranslationValue);
            }

            return ValidationResult.Success;
        }
    }
}    
