using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.PerfectMatch
{
    /// <summary>
    /// The perfect match task's page, under the id "PerfectMatch" the task requires: whether segments that differ only in
    /// formatting match, and whether a source found more than once in the previous version matches only where its
    /// translations agree. The previous versions themselves (the files' bilingual reference files) are picked on the
    /// batch wizard's bilingual files page.
    /// </summary>
    class PerfectMatchSettingsPage : AbstractProjectConfigurationSettingsPage
    {
        private PerfectMatchSettingsViewModel _viewModel;
        private object _control; // a PerfectMatchSettingsView: kept untyped, so that the page loads where WPF does not

        /// <summary>
        /// The view and view model are built lazily on first request; the view model edits the PerfectMatchTaskSettings
        /// group of the page's own settings bundle.
        /// </summary>
        public override object GetControl()
        {
            if (_control == null)
            {
                _viewModel = new PerfectMatchSettingsViewModel(SettingsBundle.GetSettingsGroup<PerfectMatchTaskSettings>());
                _control = new PerfectMatchSettingsView { DataContext = _viewModel };
            }

            return _control;
        }

        public override void ResetToDefaults()
        {
            _viewModel?.Reset();
        }

        public override void Dispose()
        {
            _control = null;
            _viewModel = null;
        }

        public override void Save()
        {
            _viewModel?.Save();
        }
    }
}
