using System;
using System.Windows.Input;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryUpdate
{
    /// <summary>
    /// View model for the translation memory update settings page. The constructor opens an edit on
    /// the settings object, so every instance should end with Save or Cancel. At least one segment
    /// status must stay selected for the page to validate.
    /// </summary>
    public class TranslationMemoryUpdateTaskSettingsViewModel : ValidationViewModelBase
    {
        #region Fields

        private readonly ILanguageDirection _languageDirection;
        private readonly IProjectConfiguration _projectConfiguration;
        private readonly TranslationMemoryUpdateTaskSettings _updateTmSettings;

        #endregion

        #region ' Construction '

        /// <summary>
        /// Initializes a new instance of the <see cref="TranslationMemoryUpdateTaskSettingsViewModel"/> class.
        /// </summary>
        /// <param name="updateTmSettings">The update translation memory settings.</param>
        public TranslationMemoryUpdateTaskSettingsViewModel(
            TranslationMemoryUpdateTaskSettings updateTmSettings,
            ILanguageDirection languageDirection,
            IProjectConfiguration projectConfiguration,
            string disabledHeaderMessage,
            bool isEnabled,
            ICommand changeTmUserId)
        {
            // Only the settings object is checked here. A null language direction means
            // project-level settings, and the project configuration is read later by
            // SetDefaultValues without a null check.
            _updateTmSettings = (updateTmSettings != null) ? updateTmSettings : throw new ArgumentNullException("updateTmSettings");
            _languageDirection = languageDirection;
            _projectConfiguration = projectConfiguration;
            ChangeTmUserId = changeTmUserId;
            IsEnabled = isEnabled;
            DisabledHeaderMessage = disabledHeaderMessage;

            // Opens the edit that Save commits with EndEdit and Cancel rolls back with CancelEdit.
            _updateTmSettings.BeginEdit();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get a value indicating whether the settings are enabled.
        /// </summary>
        public bool IsEnabled { get; }

        /// <summary>
        /// Get value for a header message when the setting are not enabled
        /// </summary>
        public string DisabledHeaderMessage { get; }

        /// <summary>
        /// Gets a command that shows a dialog to change TM user ID 
        /// </summary>
        public ICommand ChangeTmUserId { get; private set; }

        /// <summary>
        /// Gets or sets the default translation memory import options.
        /// </summary>
        public TmImportOption DefaultTmImportOptions
        {
            get { return Get<TmImportOption>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default setting is to update the translation memory
        /// with new segments in draft translation status.
        /// </summary>
        public bool DefaultDraft
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default setting is to update the translation memory
        /// with new segments in translated translation status.
        /// </summary>
        public bool DefaultTranslated
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default setting is to update the translation memory
        /// with new segments in approved translation translation status.
        /// </summary>
        public bool DefaultTranslationApproved
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default setting is to update the translation memory
        /// with new segments in approved sign off translation status.
        /// </summary>
        public bool DefaultSignedOff
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default setting is to update the translation memory
        /// with new segments not in translated.
        /// </summary>
        public bool DefaultNotTranslated
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default setting is to update the translation memory
        /// with new segments in rejected translation translation status.
        /// </summary>
        public bool DefaultTranslationRejected
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default setting is to update the translation memory
        /// with new segments in rejected sign off translation status.
        /// </summary>
        public bool DefaultSignOffRejected
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default setting is to use User Id in Translation Memory update process
        /// </summary>
        public bool DefaultUseTmUserIdOption
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating what TM import options to use. E.g. Clean updating, overwrite changes in segments already updated before, etc.
        /// </summary>
        public TmImportOption TmImportOptions
        {
            get { return Get(() => TmImportOptions); }
            set { Set(() => TmImportOptions, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether segments in Draft translation status are to be updated.
        /// </summary>
        [CustomValidation(typeof(TranslationMemoryUpdateTaskSettingsViewModel), "ValidateSegmentStatus")]
        public bool Draft
        {
            get { return Get(() => Draft); }
            set
            {
                Set(() => Draft, value);
                // The rule "at least one status" spans all seven flags, so every flag is
                // revalidated. If only Draft is checked, unchecking it marks all seven invalid,
                // and checking any one clears all seven.
                ValidateAllSegmentStatusProperties();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether segments in Translated translation status are to be updated.
        /// </summary>
        [CustomValidation(typeof(TranslationMemoryUpdateTaskSettingsViewModel), "ValidateSegmentStatus")]
        public bool Translated
        {
            get { return Get(() => Translated); }
            set
            {
                Set(() => Translated, value);
                ValidateAllSegmentStatusProperties();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether segments in approved translation translation status are to be updated.
        /// </summary>
        [CustomValidation(typeof(TranslationMemoryUpdateTaskSettingsViewModel), "ValidateSegmentStatus")]
        public bool TranslationApproved
        {
            get { return Get(() => TranslationApproved); }
            set
            {
                Set(() => TranslationApproved, value);
                ValidateAllSegmentStatusProperties();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether segments in approved signed off translation status are to be updated.
        /// </summary>
        [CustomValidation(typeof(TranslationMemoryUpdateTaskSettingsViewModel), "ValidateSegmentStatus")]
        public bool SignedOff
        {
            get { return Get(() => SignedOff); }
            set
            {
                Set(() => SignedOff, value);
                ValidateAllSegmentStatusProperties();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether segments that are not translated at all are to be updated.
        /// </summary>
        [CustomValidation(typeof(TranslationMemoryUpdateTaskSettingsViewModel), "ValidateSegmentStatus")]
        public bool NotTranslated
        {
            get { return Get(() => NotTranslated); }
            set
            {
                Set(() => NotTranslated, value);
                ValidateAllSegmentStatusProperties();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether segments in rejected translation translation status are to be updated.
        /// </summary>
        [CustomValidation(typeof(TranslationMemoryUpdateTaskSettingsViewModel), "ValidateSegmentStatus")]
        public bool TranslationRejected
        {
            get { return Get(() => TranslationRejected); }
            set
            {
                Set(() => TranslationRejected, value);
                ValidateAllSegmentStatusProperties();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether segments in rejected sign off translation status are to be updated.
        /// </summary>
        [CustomValidation(typeof(TranslationMemoryUpdateTaskSettingsViewModel), "ValidateSegmentStatus")]
        public bool SignOffRejected
        {
            get { return Get(() => SignOffRejected); }
            set
            {
                Set(() => SignOffRejected, value);
                ValidateAllSegmentStatusProperties();
            }
        }

        /// <summary>
        /// Gets or sets a value whether "User Id used for Translation Memory" option is Enabled
        /// </summary>
        public bool UseTmUserIdOption
        {
            get { return Get(() => UseTmUserIdOption); }
            set { Set(() => UseTmUserIdOption, value); }
        }
        #endregion

        /// <summary>
        /// Checks the cross-field status rule first; if no status is set, the base validation is
        /// skipped and the result is false.
        /// </summary>
        public override bool Validate()
        {
            return IsSegmentStatusSet && base.Validate();
        }

        /// <summary>
        /// Lists the seven status properties this value is computed from.
        /// </summary>
        [DependsUpon("Draft")]
        [DependsUpon("Translated")]
        [DependsUpon("TranslationApproved")]
        [DependsUpon("SignedOff")]
        [DependsUpon("NotTranslated")]
        [DependsUpon("TranslationRejected")]
        [DependsUpon("SignOffRejected")]
        public bool IsSegmentStatusSet
        {
            get
            {
                return Draft || Translated || TranslationApproved || SignedOff || NotTranslated || TranslationRejected || SignOffRejected;
            }
        }

        /// <summary>
        /// These strings must match the property names exactly, or the result lands on a property
        /// the view does not show.
        /// </summary>
        private void ValidateAllSegmentStatusProperties()
        {
            ValidateProperty("Draft", Draft);
            ValidateProperty("Translated", Translated);
            ValidateProperty("TranslationApproved", TranslationApproved);
            ValidateProperty("SignedOff", SignedOff);
            ValidateProperty("NotTranslated", NotTranslated);
            ValidateProperty("TranslationRejected", TranslationRejected);
            ValidateProperty("SignOffRejected", SignOffRejected);
        }

        /// <summary>
        /// The attribute finds this method by name, so it must stay public static with this
        /// signature. Any other object in the context passes.
        /// </summary>
        public static ValidationResult ValidateSegmentStatus(object value, ValidationContext context)
        {
            var vm = context.ObjectInstance as TranslationMemoryUpdateTaskSettingsViewModel;
            if (vm != null && !vm.IsSegmentStatusSet)
            {
                return new ValidationResult(StringResources.TranslationMemoryUpdateTaskSettingsControl_NoStatusSelected);
            }
            return ValidationResult.Success;
        }

        /// <summary>
        /// Copies the UI values into the settings before committing the edit; if this order is
        /// reversed, the commit misses the user's changes.
        /// </summary>
        public void Save()
        {
            UpdateSettings();
            _updateTmSettings.EndEdit();
        }

        public void Cancel()
        {
            _updateTmSettings.CancelEdit();
        }

        /// <summary>
        /// Resets the settings and the UI, reverting to the default options.
        /// </summary>
        public void Reset()
        {
            // The order matters. ResetSettings copies the reset values into the UI and recomputes
            // the defaults, then ResetUI overwrites the UI with those computed defaults.
            ResetSettings();
            ResetUI();
        }

        /// <summary>
        /// Apply the default values on the settings object depending on what default settings for project and language direction the view model was created with.
        /// </summary>
        private void ResetSettings()
        {
            // Reverts each setting on the settings object; the UI is not touched until
            // SetProperties runs.
            _updateTmSettings.TmImportOptions.Reset();
            _updateTmSettings.UpdateWithDraftSegments.Reset();
            _updateTmSettings.UpdateWithTranslatedSegments.Reset();
            _updateTmSettings.UpdateWithApprovedTranslationSegments.Reset();
            _updateTmSettings.UpdateWithApprovedSignOffSegments.Reset();
            _updateTmSettings.UpdateWithUnspecifiedSegments.Reset();
            _updateTmSettings.UpdateWithRejectedTranslationSegments.Reset();
            _updateTmSettings.UpdateWithRejectedSignOffSegments.Reset();
            _updateTmSettings.UseTmUserIdOption.Reset();
            SetProperties();
        }

        /// <summary>
        /// Persist the settings.
        /// </summary>
        public void UpdateSettings()
        {
            _updateTmSettings.TmImportOptions.Value = TmImportOptions;

            _updateTmSettings.UpdateWithDraftSegments.Value = Draft;
            _updateTmSettings.UpdateWithTranslatedSegments.Value = Translated;
            _updateTmSettings.UpdateWithApprovedTranslationSegments.Value = TranslationApproved;
            _updateTmSettings.UpdateWithApprovedSignOffSegments.Value = SignedOff;
            // The NotTranslated flag maps to the setting for unspecified segments.
            _updateTmSettings.UpdateWithUnspecifiedSegments.Value = NotTranslated;
            _updateTmSettings.UpdateWithRejectedTranslationSegments.Value = TranslationRejected;
            _updateTmSettings.UpdateWithRejectedSignOffSegments.Value = SignOffRejected;
            _updateTmSettings.UseTmUserIdOption.Value = UseTmUserIdOption;
        }

        /// <summary>
        /// Reset the values in the UI to ensure that the default options are visible.
        /// </summary>
        private void ResetUI()
        {
            // Each status setter revalidates, so the error state is final only after the last
            // assignment.
            TmImportOptions = DefaultTmImportOptions;

            Draft = DefaultDraft;
            Translated = DefaultTranslated;
            TranslationApproved = DefaultTranslationApproved;
            SignedOff = DefaultSignedOff;
            NotTranslated = DefaultNotTranslated;
            TranslationRejected = DefaultTranslationRejected;
            SignOffRejected = DefaultSignOffRejected;
            UseTmUserIdOption = DefaultUseTmUserIdOption;
        }

        /// <summary>
        /// Set default values for the UI depending on what default settings for project and language direction the view model was created with.
        /// </summary>
        private void SetDefaultValues()
        {
            // The project-level settings group supplies the defaults when a language direction is
            // present.
            TranslationMemoryUpdateTaskSettings projectDefaultSettings = _projectConfiguration.Settings.GetSettingsGroup<TranslationMemoryUpdateTaskSettings>();

            // At project level (no language direction), fixed defaults are used whatever the
            // project settings hold. Translated, TranslationApproved, SignedOff and
            // UseTmUserIdOption are true, the other statuses are false, and the import option is
            // UpdateOnlyIfAreadyOnlyModifiedBySameTm.
            DefaultTmImportOptions = _languageDirection == null ? TmImportOption.UpdateOnlyIfAreadyOnlyModifiedBySameTm : projectDefaultSettings.TmImportOptions;

            //Defaults when creating settings at project level
            DefaultDraft = _languageDirection != null && projectDefaultSettings.UpdateWithDraftSegments;
            // For example, at project level this is true even if the project group has Translated
            // off.
            DefaultTranslated = _languageDirection == null || projectDefaultSettings.UpdateWithTranslatedSegments;
            DefaultTranslationApproved = _languageDirection == null || projectDefaultSettings.UpdateWithApprovedTranslationSegments;
            DefaultSignedOff = _languageDirection == null || projectDefaultSettings.UpdateWithApprovedSignOffSegments;
            DefaultNotTranslated = _languageDirection != null && projectDefaultSettings.UpdateWithUnspecifiedSegments;
            DefaultTranslationRejected = _languageDirection != null && projectDefaultSettings.UpdateWithRejectedTranslationSegments;
            DefaultSignOffRejected = _languageDirection != null && projectDefaultSettings.UpdateWithRejectedSignOffSegments;
            DefaultUseTmUserIdOption = _languageDirection == null || projectDefaultSettings.UseTmUserIdOption;
        }

        /// <summary>
        /// Set the properties depending on the setting group chosen.
        /// </summary>
        public void SetProperties()
        {
            // The constructor does not call this, so the UI holds no setting values until a caller
            // does.
            TmImportOptions = _updateTmSettings.TmImportOptions;
            // Each assignment revalidates all statuses, so earlier ones may be flagged for a
            // moment. The last assignment leaves the correct state.
            Draft = _updateTmSettings.UpdateWithDraftSegments;
            Translated = _updateTmSettings.UpdateWithTranslatedSegments;
            TranslationApproved = _updateTmSettings.UpdateWithApprovedTranslationSegments;
            SignedOff = _updateTmSettings.UpdateWithApprovedSignOffSegments;
            NotTranslated = _updateTmSettings.UpdateWithUnspecifiedSegments;
            TranslationRejected = _updateTmSettings.UpdateWithRejectedTranslationSegments;
            SignOffRejected = _updateTmSettings.UpdateWithRejectedSignOffSegments;
            UseTmUserIdOption = _updateTmSettings.UseTmUserIdOption;

            // Set default values for UI elements that will be hidden if the file based project settings are used. This is only for editability, these values are not saved. 
            SetDefaultValues();

            // This raise event is done so the data bind will refresh. Not needed but there is a small chance that the UI would not change settings if we don't update that way.
            RaisePropertyChanged(() => TmImportOptions);
        }
    }
}
