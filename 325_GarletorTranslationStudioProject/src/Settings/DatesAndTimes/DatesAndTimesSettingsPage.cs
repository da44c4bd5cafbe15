/*
 * Hosts a project settings page for date and time recognition in the target language. GetControl
 * builds the view, the view model and an edit session on the translation memory settings group the
 * first time it runs, so it must come before the other members, which all use those fields.
 * OnActivate loads the target culture's recognizers into the view model. Save, AfterSave and
 * Cancel push the edits and then commit or roll back that session.
 */
using System.Globalization;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.Desktop.Platform;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.DatesAndTimes
{
    internal class DatesAndTimesSettingsPage : AbstractProjectConfigurationSettingsPage
    {
        private TranslationMemorySettings _dateTimeSettings;
        private DatesAndTimesSettingsView _view;
        private DatesAndTimesSettingsViewModel _viewModel;

        public override void AfterSave()
        {
            _dateTimeSettings.EndEdit();
        }

        public override void Cancel()
        {
            _dateTimeSettings.CancelEdit();
        }

        public override void Dispose()
        {
            // Only the view and view model are dropped, so the next GetControl builds new ones and
            // begins a fresh edit on the settings group.
            _viewModel = null;
            _view = null;
        }

        public override object GetControl()
        {
            if (_view == null)
            {
                _dateTimeSettings = SettingsBundle.GetSettingsGroup<TranslationMemorySettings>();
                _dateTimeSettings.BeginEdit();
                _view = new DatesAndTimesSettingsView();

                var dateTimePatternComputersFacade = new DateTimePatternComputerFacade();
                _viewModel = new DatesAndTimesSettingsViewModel(dateTimePatternComputersFacade);
                _view.DataContext = _viewModel;
            }
            // Marks the view model busy on every call; OnActivate clears the flag once its data is
            // loaded.
            _viewModel.IsInProgress = true;
            return _view;
        }

        public override void OnActivate()
        {
            var cascadePrj = LanguageDirectionHelper.CreateCascade(LanguageDirection, true).CascadeEntries;
            // A cascade with no entries gives false, telling the view model there are no
            // resources.
            var hasResources = cascadePrj.Count > 0;

            var culture = LanguageDirection.TargetLanguage.CultureInfo;
            var languageResourceBundle = new LanguageResourceBundle(culture);

            var dateTimeRecognizerService = new DateTimeRecognizersService(languageResourceBundle, culture, cascadePrj);
            var tmRecognizers = dateTimeRecognizerService.GetTmRecognizers();

            _viewModel.SetData(_dateTimeSettings, LanguageDirection.TargetLanguage.CultureInfo, tmRecognizers, hasResources);
            _viewModel.IsInProgress = false;
        }

        public override void ResetToDefaults()
        {
            _viewModel.Reset();
        }

        public override void Save()
        {
            _viewModel.Save();
        }

        public override bool ValidateInput()
        {
            // Input counts as valid exactly when the view model reports no errors.
            return !_viewModel.HasErrors;
        }
    }
}
