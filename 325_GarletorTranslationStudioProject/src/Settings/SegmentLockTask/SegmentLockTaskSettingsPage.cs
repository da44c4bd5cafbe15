/*
 * Supplies the settings page for the segment lock task and builds its view and view model on the
 * first GetControl call. The settings group comes from the language direction when one is set,
 * otherwise from the project-level settings. Only the project-level page shows the batch-task
 * option. The page is editable only for a project template that passes IsGSTemplate. OnActivate
 * reloads the values from the settings and OnDeactivate saves them, so leaving the page keeps its
 * edits.
 */
using Garletor.Core.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.SegmentLockTask
{
    public class SegmentLockTaskSettingsPage:AbstractProjectConfigurationSettingsPage
    {
        private object _view; // a SegmentLockSettingsView: kept untyped, so that the page loads where WPF does not
        private SegmentLockSettingsViewModel _viewModel;

        public override object GetControl()
        {
            if (_view == null)
            {
                SegmentLockTaskSettings settings = LanguageDirection == null ?
                    ProjectConfiguration.Settings.GetSettingsGroup<SegmentLockTaskSettings>() : LanguageDirection.Settings.GetSettingsGroup<SegmentLockTaskSettings>();
                var projectTemplate = ProjectConfiguration as IProjectTemplate;

                var isReadOnly = projectTemplate == null || !projectTemplate.IsGSTemplate();
                var isForAllLanguagePairs = LanguageDirection == null;
                      
                _view = new SegmentLockSettingsView();

                _viewModel = new SegmentLockSettingsViewModel(settings,
                    projectTemplate, isReadOnly, isForAllLanguagePairs);
                ((SegmentLockSettingsView)_view).DataContext = _viewModel;
            }

            return _view;
        }

        public override void Save() => _viewModel.Save();

        public override void ResetToDefaults() => _viewModel.Reset();

        public override void OnActivate() => _viewModel.LoadValues();

        public override void OnDeactivate() => _viewModel.Save();

        public override void Dispose()
        {
            _view = null;
            _viewModel = null;
        }
    }
}
