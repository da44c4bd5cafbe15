/*
 * Settings page that edits the measurements formatting mode and the custom space character of the
 * TranslationMemorySettings group. The view model is filled from the settings when the control is
 * first requested. The settings are written back on Save and then committed or rolled back through
 * the edit session opened at that point.
 */
using Garletor.LanguagePlatform.Core;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryMeasurements
{
    internal class TranslationMemoryMeasurementsSettingsPage : AbstractProjectConfigurationSettingsPage
    {
        private TranslationMemoryMeasurementsSettingsView _view;
        private TranslationMemoryMeasurementsSettingsViewModel _viewModel;
        private TranslationMemorySettings _tmSettings;

        public override object GetControl()
        {
            if (_view == null)
            {
                _tmSettings = SettingsBundle.GetSettingsGroup<TranslationMemorySettings>();
                _tmSettings.BeginEdit();

                _viewModel = new TranslationMemoryMeasurementsSettingsViewModel
                {
                    MeasurementsFormattingMode = _tmSettings.MeasurementsFormattingMode,
                };

                // The stored custom space is matched by character against the list of blanks, so
                // SelectedSpace refers to an entry of AvailableSpaces rather than a new object.
                _viewModel.SelectedSpace = _viewModel.AvailableSpaces
                    .Find(s => s.Character.Equals(_tmSettings.MeasurementsFormattingCustomSpace.Value));

                _view = new TranslationMemoryMeasurementsSettingsView { DataContext = _viewModel };
            }

            return _view;
        }

        public override bool HasDefaultSettings => true;

        public override void ResetToDefaults()
        {
            // Resets the stored settings first and then copies the resulting defaults into the
            // view model, the same way GetControl loads them; GetControl must have run before
            // this.
            _tmSettings.MeasurementsFormattingMode.Reset();
            _tmSettings.MeasurementsFormattingCustomSpace.Reset();

            _viewModel.MeasurementsFormattingMode = _tmSettings.MeasurementsFormattingMode.Value;

            _viewModel.SelectedSpace = _viewModel.AvailableSpaces
                .Find(s => s.Character.Equals(_tmSettings.MeasurementsFormattingCustomSpace.Value));
        }

        public override bool ValidateInput()
        {
            // Input is valid exactly when the validation view model reports no errors.
            return !_viewModel.HasErrors;
        }

        public override void Save()
        {
            _tmSettings.MeasurementsFormattingMode.Value = _viewModel.MeasurementsFormattingMode;
            _tmSettings.MeasurementsFormattingCustomSpace.Value = _viewModel.SelectedSpace.Character;
        }

        public override void AfterSave()
        {
            _tmSettings.EndEdit();
        }

        public override void Cancel()
        {
            _tmSettings.CancelEdit();
        }

        public override void Dispose()
        {
            _view = null;
            _viewModel = null;
        }
    }
}
