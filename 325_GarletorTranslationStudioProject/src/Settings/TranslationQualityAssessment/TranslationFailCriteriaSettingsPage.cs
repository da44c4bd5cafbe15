/*
 * Runs a project settings page for translation fail criteria. GetControl loads the quality
 * assessment settings, starts an edit on them, builds a scoring grid control and wraps it in a
 * view bound to a view model over the same settings. GetControl must run first, because
 * ResetToDefaults, Save and AfterSave use the settings, control and view model it creates. Refresh
 * rebuilds the control from the current settings and puts it into the existing host. Save writes
 * view-model values and grid scores through the settings bundle, and AfterSave raises the change
 * notification and ends the edit.
 */
using System;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Common.TranslationQualityAssessment;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ScoringSettings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment
{
    internal class TranslationFailCriteriaSettingsPage : AbstractProjectConfigurationSettingsPage,
                                                         ISettingsPageSiteAware
    {
        private TranslationFailCriteriaSettingsPageControl _control;
        private TranslationQualityAssessmentSettings _settings;
        private readonly ITqaSettingsPageStrategy _settingsStrategy;
        private ScoringView _view;
        private ScoringViewModel _viewModel;

        public TranslationFailCriteriaSettingsPage(IProject project, ITqaSettingsPageStrategy settingsStrategy)
        {
            Project = project;
            _settingsStrategy = settingsStrategy;
        }

        public ISettingsPageSite Site { get; set; }

        public override object GetControl()
        {
            // Returning the cached view stops repeat calls from subscribing to
            // FeedbackScoresChanged again or starting a second edit.
            if (_view != null)
            {
                return _view;
            }

            // On the first call _settings is still null, so both calls get null.
            // InitializeSettings builds the settings from the bundle only when GetSettings returns
            // null.
            _settings = TQASettings.GetSettings(_settings) ?? TQASettings.InitializeSettings(_settings, SettingsBundle);
            _settings.FeedbackScoresChanged += _settings_FeedbackScoresChanged;

            // This edit stays open until AfterSave calls EndEdit.
            _settings.BeginEdit();

            var categories = LoadDataFromSettings.ConvertSettingsToListOfCategories(_settings.Categories);
            // Sorting by Order gives the grid the severities in their configured sequence, so
            // orders 3, 1, 2 arrive as 1, 2, 3.
            var severities = LoadDataFromSettings.ConvertSettingsToSeverities(_settings.Severities).OrderBy(si => si.Order).ToList();
            var severityScores = LoadDataFromSettings.ConvertSettingsToListOfScores(_settings.Scores);

            _control = new TranslationFailCriteriaSettingsPageControl
            {
                TranslationQualityAssessmentSettings = _settings,
                SettingsPageSite = Site,
                SettingsBundle = SettingsBundle,
                CategoriesList = categories,
                Severities = severities,
                Scores = severityScores
            };

            _control.BuildQualityScoringGrid();
            _control.SetUiModeForProject(Project);

            _viewModel = new ScoringViewModel(_settingsStrategy, Project, _settings);
            _view = new ScoringView
            {
                DataContext = _viewModel
            };
            _view.Host.Child = _control;

            return _view;
        }

        /// <summary>
        /// Rebuilds the score list whenever the settings report changed scores. The null check
        /// skips events that arrive before the control exists or after Dispose has cleared it.
        /// </summary>
        private void _settings_FeedbackScoresChanged(object sender, EventArgs e)
        {
            if (_control != null)
            {
                var severityScores = LoadDataFromSettings.ConvertSettingsToListOfScores(_settings.Scores);
                _control.Scores = severityScores;
            }
        }

        public override void Refresh()
        {
            // Relies on GetControl having already loaded _settings.
            var categories = LoadDataFromSettings.ConvertSettingsToListOfCategories(_settings.Categories);
            var severities = LoadDataFromSettings.ConvertSettingsToSeverities(_settings.Severities).OrderBy(si => si.Order).ToList();
            var severityScores = LoadDataFromSettings.ConvertSettingsToListOfScores(_settings.Scores);

            _control = new TranslationFailCriteriaSettingsPageControl
            {
                TranslationQualityAssessmentSettings = _settings,
                SettingsPageSite = Site,
                SettingsBundle = SettingsBundle,
                CategoriesList = categories,
                Severities = severities,
                Scores = severityScores
            };

            _control.BuildQualityScoringGrid();
            _control.SetUiModeForProject(Project);

            // The view exists only after GetControl. Without it, the new control is still kept in
            // _control for Save and Dispose to use.
            if (_view?.Host != null)
            {
                _view.Host.Child = _control;
            }
        }

        public override void ResetToDefaults()
        {
            // Defaults are applied only while the view model reports itself enabled.
            if (_viewModel.IsEnabled)
            {
                _viewModel.ResetToDefaults();
            }
        }
        public override void Save()
        {
            // View-model values go in first, then child controls are validated, and then the
            // grid's current Scores are saved.
            _viewModel.SaveValuesToSettings();

            //Validate child objects { NumericUpDowns } to persist on 'Save' and 'OK'. 
            if (_control.ValidateChildren() == false)
            {
                // A failed validation only moves focus back to the control, and the scores below
                // are saved regardless.
                _control.Focus();
            }
            SaveDataToSettings.SaveScores(_settings, _control.Scores, SettingsBundle);

        }

        public override void AfterSave()
        {
            // Listeners are notified before EndEdit closes the edit opened in GetControl.
            _control.TranslationQualityAssessmentSettings.OnTranslationQualityAssessmentSettingsChanged();
            _control.TranslationQualityAssessmentSettings.EndEdit();
        }
        public override void Dispose()
        {
            // Returns at once if called before GetControl or a second time. Clearing the field
            // also makes the FeedbackScoresChanged handler skip later updates.
            if (_control == null)
            {
                return;
            }

            _control.Dispose();
            _control = null;
        }
    }
}
