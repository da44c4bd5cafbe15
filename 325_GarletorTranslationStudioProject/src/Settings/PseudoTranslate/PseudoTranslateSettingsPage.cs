using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.PseudoTranslate
{
    class PseudoTranslateSettingsPage : AbstractProjectConfigurationSettingsPage
    {
        private PseudoTranslateSettingsViewModel _viewModel;
        private object _control; // a PseudoTranslateSettingsView: kept untyped, so that the page loads where WPF does not

        /// <summary>
        /// The view and view model are built lazily on first request. Reset and Save before that
        /// point would find a null view model.
        /// </summary>
        public override object GetControl()
        {
            if (_control == null)
            {
                _control = new PseudoTranslateSettingsView();
                // The page edits the PseudoTranslateSettings group from the page's own settings bundle.
                _viewModel = new PseudoTranslateSettingsViewModel(SettingsBundle.GetSettingsGroup<PseudoTranslateSettings>());
                ((PseudoTranslateSettingsView)_control).DataContext = _viewModel;
            }

            return _control;
        }

        public override void ResetToDefaults()
        {
            _viewModel.Reset();
        }

        public override void Dispose()
        {
            _control = null;
            _viewModel = null;
        }

        public override void Save()
        {
            _viewModel.Save();
        }
    }
}
