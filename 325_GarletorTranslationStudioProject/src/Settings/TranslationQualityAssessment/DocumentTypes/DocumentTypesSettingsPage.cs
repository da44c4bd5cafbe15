/*
 * Shows and saves the document types of the assessment settings that the TQA pages of one dialog
 * share. GetControl builds the view model and view once. It takes the shared settings from
 * TQASettings, or loads them from this page's bundle when none are shared. Refresh and
 * ResetToDefaults reload the view model, and Save writes the edited list back into the shared
 * settings object. Refresh, ResetToDefaults and Save do nothing before GetControl has run, because
 * the view model is only created there.
 */
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.DocumentTypes
{
    /// <summary>
    /// The TQA category's document types page: the document types of the assessment settings the category's pages
    /// share, saved into the settings bundle.
    /// </summary>
    internal class DocumentTypesSettingsPage : AbstractProjectConfigurationSettingsPage
    {
        private readonly ITqaSettingsPageStrategy _tqaSettingsPageStrategy;
        private object _view; // a DocumentTypesSettingsView: kept untyped, so that the page loads where WPF does not
        private DocumentTypesSettingsViewModel _viewModel;
        private TranslationQualityAssessmentSettings _settings;

        public DocumentTypesSettingsPage(IProject project, ITqaSettingsPageStrategy tqaSettingsPageStrategy)
        {
            Project = project;
            _tqaSettingsPageStrategy = tqaSettingsPageStrategy;
        }

        public override object GetControl()
        {
            if (_view != null)
            {
                return _view;
            }

            // GetSettings(null) returns the settings another page of the dialog already shares. If
            // none are shared, InitializeSettings loads them from the bundle's own group and makes
            // them the shared object.
            _settings = TQASettings.GetSettings(null) ?? TQASettings.InitializeSettings(null, SettingsBundle);
            _viewModel = new DocumentTypesSettingsViewModel(_tqaSettingsPageStrategy, Project);
            _viewModel.Load(_settings.DocumentTypes.Value);
            _view = new DocumentTypesSettingsView { DataContext = _viewModel };
            return _view;
        }

        public override void Refresh()
        {
            // Reloads from the shared settings, for example after the profiles page has imported a
            // profile into them. A page whose control was never built has nothing to reload.
            _viewModel?.Load(_settings.DocumentTypes.Value);
        }

        public override void ResetToDefaults()
        {
            // Resetting clears the grid to an empty list, and only while the view model is
            // enabled. The shared settings themselves change only at Save.
            if (_viewModel != null && _viewModel.IsEnabled)
            {
                _viewModel.Load(new DocumentTypeConfigurationList());
            }
        }

        public override void Save()
        {
            if (_viewModel != null)
            {
                // Stores the grid's names through ToSettings: trimmed, with blanks and repeats
                // removed.
                _settings.DocumentTypes.Value = _viewModel.ToSettings();
            }
        }

        public override void Dispose()
        {
            // After Dispose, the next GetControl builds a fresh view and view model from the
            // shared settings.
            _view = null;
            _viewModel = null;
        }
    }
}
