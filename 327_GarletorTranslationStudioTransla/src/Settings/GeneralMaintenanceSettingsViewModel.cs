/*
 * View model for the translation memory maintenance settings page. SetControlValues copies the
 * stored maintenance and display settings into bindable properties, the user edits them, and Save
 * writes them back. Values live in the ValidationViewModelBase store through Get and Set. The
 * typed TU and field-count strings are checked by static custom validators, which also copy
 * accepted numbers into the integer properties and toggle the validation-text flags. Font sizes
 * are kept as one integer per side and mirrored into EditControlFontSizeSettings objects, which
 * are what Save persists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.Settings;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Settings
{
    public class GeneralMaintenanceSettingsViewModel : ValidationViewModelBase
    {
        /// <summary>
        /// Source of MaintenanceSettings, read by SetControlValues and written by Save.
        /// </summary>
        private readonly ITranslationMemoryManagementService _service;
        private readonly IDisplaySettings _displaySettings;
        /// <summary>
        /// Font sizes offered for both cells through FontSizeOptions.
        /// </summary>
        private readonly List<int> _fontSize = new List<int> { 8, 9, 10, 11, 12, 14, 18, 24, 30, 36, 48, 60, 72 };
        /// <summary>
        /// Preset counts for the drop-downs. Typed values only need to fall in the validators'
        /// ranges, so 300 TUs is accepted though not listed.
        /// </summary>
        public List<int> NumberOfTUs { get; } = new List<int> { 10, 50, 100, 200, 500, 1000 };
        public List<int> NumberOfFieldValues { get; } = new List<int> { 1, 3, 5, 10, 15 };

        public GeneralMaintenanceSettingsViewModel(ITranslationMemoryManagementService service, IDisplaySettings displaySettings)
        {
            _service = service;
            _displaySettings = displaySettings;
        }

        public List<int> FontSizeOptions => _fontSize;

        public IList<MaintenanceTagDisplayMode> TagDisplayOptions
        {
            // Builds a fresh list of every MaintenanceTagDisplayMode value on each read.
            get { return Enum.GetValues(typeof(MaintenanceTagDisplayMode)).Cast<MaintenanceTagDisplayMode>().ToList(); }
        }

        public MaintenanceTagDisplayMode SelectedTagDisplayMode
        {
            get { return Get<MaintenanceTagDisplayMode>(); }
            set { Set(value); }
        }

        public bool ShowFieldValuesColumn
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public int
            NumberOfFieldValuesToDisplay
        {
            get { return Get<int>(); }
            set { Set(value); }
        }

        public int NumberOfTranslationUnitsToDisplay
        {
            get { return Get<int>(); }
            set { Set(value); }
        }

        public bool ShowWhitespaceCharacters
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Hidden from designers. In this class these settings are set from SourceFontSizeValue and
        /// TargetFontSizeValue.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EditControlFontSizeSettings SourceFontSizeSettings
        {
            get { return Get<EditControlFontSizeSettings>(); }

            set { Set<EditControlFontSizeSettings>(value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EditControlFontSizeSettings TargetFontSizeSettings
        {
            get { return Get<EditControlFontSizeSettings>(); }
            set { Set(value); }
        }

        /// <summary>
        /// ValidateNumberOfFields reads this string from the view model and, when it is accepted,
        /// also stores the parsed number.
        /// </summary>
        [System.ComponentModel.DataAnnotations.CustomValidation(typeof(GeneralMaintenanceSettingsViewModel), "ValidateNumberOfFields")]
        public string TypedNumberOfFields
        {
            get { return Get<string>(); }
            set { Set(value); }
        }

        [System.ComponentModel.DataAnnotations.CustomValidation(typeof(GeneralMaintenanceSettingsViewModel), "ValidateNumberOfTUs")]
        public string TypedNumberOfTUs
        {
            get { return Get<string>(); }
            set { Set(value); }
        }

        public int SourceFontSizeValue
        {
            get { return Get<int>(); }
            set
            {
                // The settings object is rebuilt only when Set returns true, so choosing 12 yields
                // EditControlFontSizeSettings(true, 12, 12).
                if (Set(value))
                {
                    this.SourceFontSizeSettings = ConvertIntToTmControlFontSizeSettings(value);
                }
            }
        }
        public int TargetFontSizeValue
        {
            get { return Get<int>(); }
            set
            {
                if (Set(value))
                {
                    this.TargetFontSizeSettings = ConvertIntToTmControlFontSizeSettings(value);
                }
            }
        }

        public bool ShowFieldsValidationText
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool ShowTUsValidationText
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Defaults are tags shown, 50 TUs, the field column shown with 3 values, and whitespace
        /// hidden. Font sizes come from the translation results source and target defaults, while
        /// Save writes to the maintenance source and target cell types. Nothing is stored until
        /// Save.
        /// </summary>
        public void ResetToDefaults()
        {
            SelectedTagDisplayMode = MaintenanceTagDisplayMode.ShowTags;
            NumberOfTranslationUnitsToDisplay = 50;
            // Each typed string is set from its number so the text box shows the same value, here
            // "50".
            TypedNumberOfTUs = NumberOfTranslationUnitsToDisplay.ToString();
            ShowFieldValuesColumn = true;
            NumberOfFieldValuesToDisplay = 3;
            TypedNumberOfFields = NumberOfFieldValuesToDisplay.ToString();
            ShowWhitespaceCharacters = false;
            SourceFontSizeValue = DisplaySettings.GetDefaultFontSizeSettings(EditControlType.TranslationResultsSource).MinFontSize;
            TargetFontSizeValue = DisplaySettings.GetDefaultFontSizeSettings(EditControlType.TranslationResultsTarget).MinFontSize;
        }

        /// <summary>
        /// A typed count that failed validation never reached its integer property, so Save stores
        /// the last accepted number. The five maintenance values are assigned between SuspendEvents
        /// and ResumeEvents, and then font sizes go to the display settings.
        /// </summary>
        public void Save()
        {
            _service.MaintenanceSettings.SuspendEvents();
            _service.MaintenanceSettings.TagDisplayMode.Value = SelectedTagDisplayMode;
            _service.MaintenanceSettings.NumberOfTranslationUnitsToDisplay.Value = NumberOfTranslationUnitsToDisplay;
            _service.MaintenanceSettings.ShowFieldValuesColumn.Value = ShowFieldValuesColumn;
            _service.MaintenanceSettings.NumberOfFieldValuesToDisplay.Value = NumberOfFieldValuesToDisplay;
            _service.MaintenanceSettings.ShowWhitespaceCharacters.Value = ShowWhitespaceCharacters;
            _service.MaintenanceSettings.ResumeEvents();
            SaveFontSizeSettings();
        }

        public void SetControlValues()
        {
            SelectedTagDisplayMode = (MaintenanceTagDisplayMode)_service.MaintenanceSettings.TagDisplayMode;
            ShowWhitespaceCharacters = _service.MaintenanceSettings.ShowWhitespaceCharacters;
            ShowFieldValuesColumn = _service.MaintenanceSettings.ShowFieldValuesColumn;
            NumberOfTranslationUnitsToDisplay = _service.MaintenanceSettings.NumberOfTranslationUnitsToDisplay;
            TypedNumberOfTUs = NumberOfTranslationUnitsToDisplay.ToString();
            NumberOfFieldValuesToDisplay = _service.MaintenanceSettings.NumberOfFieldValuesToDisplay;
            TypedNumberOfFields = NumberOfFieldValuesToDisplay.ToString();
            // Only MinFontSize is read. When the integer setter rebuilds the settings it uses that
            // value as both bounds, so a stored range of 10 to 16 is saved back as 10 to 10.
            SourceFontSizeValue = _displaySettings.GetFontSizeSettings(EditControlType.TranslationMemoryManagerSourceCell).MinFontSize;
            TargetFontSizeValue = _displaySettings.GetFontSizeSettings(EditControlType.TranslationMemoryManagerTargetCell).MinFontSize;
        }
        public EditControlFontSizeSettings ConvertIntToTmControlFontSizeSettings(int value)
        {
            // Uses value as both the minimum and the maximum.
            return new EditControlFontSizeSettings(true, value, value);
        }

        private void SaveFontSizeSettings()
        {
            _displaySettings.SetFontSizeSettings(EditControlType.TranslationMemoryManagerSourceCell, this.SourceFontSizeSettings);
            _displaySettings.SetFontSizeSettings(EditControlType.TranslationMemoryManagerTargetCell, this.TargetFontSizeSettings);
            // The update notice is raised only when StandardEditControlDisplaySettings is not
            // null, but the sizes are set either way.
            _displaySettings.StandardEditControlDisplaySettings?.FireSettingsUpdated();
        }
        public static System.ComponentModel.DataAnnotations.ValidationResult ValidateNumberOfFields(object v, System.ComponentModel.DataAnnotations.ValidationContext context)
        {
            // The argument v is ignored; the typed text is read from context.ObjectInstance, which
            // must be this view model.
            var viewModel = context.ObjectInstance as GeneralMaintenanceSettingsViewModel;
            string value = viewModel.TypedNumberOfFields;
            // Accepts whole numbers 1 to 50. "15" passes and is copied into
            // NumberOfFieldValuesToDisplay, while "0", "51", "abc" or an empty string fail, raise
            // the text flag and leave the number as it was.
            if (int.TryParse(value, out int numberOfFields) && numberOfFields >= 1 && numberOfFields <= 50)
            {
                viewModel.NumberOfFieldValuesToDisplay = numberOfFields;
                viewModel.ShowFieldsValidationText = false;
                return System.ComponentModel.DataAnnotations.ValidationResult.Success;
            }
            viewModel.ShowFieldsValidationText = true;
            // The message is empty; ShowFieldsValidationText carries the visible feedback.
            return new System.ComponentModel.DataAnnotations.ValidationResult(string.Empty);
        }
        public static System.ComponentModel.DataAnnotations.ValidationResult ValidateNumberOfTUs(object v, System.ComponentModel.DataAnnotations.ValidationContext context)
        {
            var viewModel = context.ObjectInstance as GeneralMaintenanceSettingsViewModel;
            string value = viewModel.TypedNumberOfTUs;
            // Same rule with a range of 1 to 1000: "1000" passes and "1001" fails.
            if (int.TryParse(value, out int numberOfTUs) && numberOfTUs >= 1 && numberOfTUs <= 1000)
            {
                viewModel.NumberOfTranslationUnitsToDisplay = numberOfTUs;
                viewModel.ShowTUsValidationText = false;
                return System.ComponentModel.DataAnnotations.ValidationResult.Success;
            }
            viewModel.ShowTUsValidationText = true;
            return new System.ComponentModel.DataAnnotations.ValidationResult(string.Empty);
        }
    }
}
