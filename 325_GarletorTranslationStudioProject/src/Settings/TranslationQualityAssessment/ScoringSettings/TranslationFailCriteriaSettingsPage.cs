/*
 * Builds the fail-criteria settings page: a WPF ScoringView bound to a ScoringViewModel, which
 * hosts a WinForms control holding the quality scoring grid. GetControl builds the view once. It
 * loads or creates the settings group, begins an edit on it, and subscribes to feedback score
 * changes so the control's scores are rebuilt. Save pushes the view-model values into settings,
 * validates the control and writes its scores; AfterSave then raises the settings-changed event
 * and ends the edit. Refresh swaps in a control rebuilt from the current settings. Dispose
 * releases the control and unhooks both handlers. GetControl must run before Save, AfterSave,
 * Refresh or ResetToDefaults, because those use the fields it fills.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.Themes;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.TranslationStudio.Common.TranslationQualityAssessment;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ScoringSettings
{
    internal class TranslationFailCriteriaSettingsPage : AbstractProjectConfigurationSettingsPage, ISettingsPageSiteAware
    {
        private TranslationFailCriteriaSettingsPageControl _control;
        private TranslationQualityAssessmentSettings _settings;
        private readonly ITqaSettingsPageStrategy _settingsStrategy;
        private object _view; // a ScoringView: kept untyped, so that the page loads where WPF does not
        private ScoringViewModel _viewModel;
        private readonly IEventAggregator _eventAggregator;

        public TranslationFailCriteriaSettingsPage(IProject project, ITqaSettingsPageStrategy settingsStrategy, IEventAggregator eventAggregator)
        {
            Project = project;
            _settingsStrategy = settingsStrategy;
            _eventAggregator = eventAggregator;
        }

        public ISettingsPageSite Site { get; set; }

        public override object GetControl()
        {
            // Later calls return the same view, so the settings are read, the edit is begun and
            // the handlers are attached only once.
            if (_view != null)
                return _view;

            _settings = TQASettings.GetSettings(_settings);
            if (_settings == null)
            {
                // When no settings group comes back, one is initialized in this page's settings
                // bundle.
                _settings = TQASettings.InitializeSettings(_settings, SettingsBundle);
            }
            _settings.FeedbackScoresChanged += _settings_FeedbackScoresChanged;
            // This edit is closed by EndEdit in AfterSave.
            _settings.BeginEdit();

            var categories = LoadDataFromSettings.ConvertSettingsToListOfCategories(_settings.Categories);
            // Severities are put in ascending Order before the control receives them.
            var severities = LoadDataFromSettings.ConvertSettingsToSeverities(_settings.Severities).OrderBy(si => si.Order).ToList();
            var scores = LoadDataFromSettings.ConvertSettingsToListOfScores(_settings.Scores);

            _control = new TranslationFailCriteriaSettingsPageControl
            {
                TranslationQualityAssessmentSettings = _settings,
                SettingsPageSite = Site,
                SettingsBundle = SettingsBundle,
                CategoriesList = categories,
                Severities = severities,
                Scores = scores
            };
            _control.BuildQualityScoringGrid();
            _control.SetUiModeForProject(Project);
            // The view model subscribes to the settings' changed event; Dispose calls Detach to
            // remove that subscription.
            _viewModel = new ScoringViewModel(_settingsStrategy, Project, _settings);

            var view = new ScoringView()
            {
                DataContext = _viewModel
            };
            // The WinForms control is placed inside the WPF view's Host, and the theme event below
            // is published for that hosted control.
            view.Host.Child = _control;
            _view = view;

            _eventAggregator.Publish(new WinFormControlThemeEvent(_control));

            return _view;
        }

        private void _settings_FeedbackScoresChanged(object sender, EventArgs e)
        {
            // Score changes that arrive before GetControl, or after Dispose has cleared the
            // control, are ignored.
            if (_control != null)
            {
                var scores = LoadDataFromSettings.ConvertSettingsToListOfScores(_settings.Scores);
                _control.Scores = scores;
            }
        }

        public override void Refresh()
        {
            var categories = LoadDataFromSettings.ConvertSettingsToListOfCategories(_settings.Categories);
            var severities = LoadDataFromSettings.ConvertSettingsToSeverities(_settings.Severities).OrderBy(si => si.Order).ToList();
            var scores = LoadDataFromSettings.ConvertSettingsToListOfScores(_settings.Scores);

            // A new control replaces the current one, while the view and the view model are kept.
            _control = new TranslationFailCriteriaSettingsPageControl
            {
                TranslationQualityAssessmentSettings = _settings,
                SettingsPageSite = Site,
                SettingsBundle = SettingsBundle,
                CategoriesList = categories,
                Severities = severities,
                Scores = scores
            };
            _control.BuildQualityScoringGrid();
            _control.SetUiModeForProject(Project);
            // The Host child is swapped only once GetControl has built a ScoringView.
            if (_view is ScoringView view && view.Host != null)
            {
                view.Host.Child = _control;
            }
        }

        public override void ResetToDefaults()
        {
            // Defaults are applied only while the view model is enabled, and they affect only the
            // score and the length, not the grid.
            if (_viewModel.IsEnabled)
                _viewModel.ResetToDefaults();
        }

        /// <summary>
        /// Scores are written after validation has committed the value being edited; validation
        /// failure only moves focus to the control.
        /// </summary>
        public override void Save()
        {
            // View-model values reach the settings before validation runs, so they are written
            // even when validation fails.
            _viewModel.SaveValuesToSettings();
            var isValid = _control.ValidateChildren();
            // Scores are saved whatever the validation result.
            SaveDataToSettings.SaveScores(_settings, _control.Scores, SettingsBundle);
            if (isValid)
                return;
            _control.Focus();
        }

        public override void AfterSave()
        {
            // Raising the changed event makes the subscribed view model re-read the values just
            // saved, and this happens before EndEdit closes the edit.
            _control.TranslationQualityAssessmentSettings.OnTranslationQualityAssessmentSettingsChanged();
            _control.TranslationQualityAssessmentSettings.EndEdit();
        }

        public override void Dispose()
        {
            // If no control was ever built, nothing was subscribed. A repeated Dispose also
            // returns here, because the control has been set to null.
            if (_control == null)
                return;
            _control.Dispose();
            _control = null;
            _viewModel.Detach();
            _settings.FeedbackScoresChanged -= _settings_FeedbackScoresChanged;
        }
    }
}
