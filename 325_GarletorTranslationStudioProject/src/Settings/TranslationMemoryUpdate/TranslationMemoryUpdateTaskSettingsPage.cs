using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryUpdate
{
    /// <summary>
    /// Settings page for the translation memory update task; the view and view model are built
    /// lazily on first GetControl.
    /// </summary>
    class TranslationMemoryUpdateTaskSettingsPage : AbstractProjectConfigurationSettingsPage
    {
        private readonly IUserSettingsService _userSettings;
        private readonly GeneralTranslationMemorySettings _generalTranslationMemorySettings;

        private readonly ITranslationMemoryUpdateTaskSettingsPageStrategy _settingsPageStrategy;
        private object _view; // a TranslationMemoryUpdateTaskSettingsView: kept untyped, so that the page loads where WPF does not
        private TranslationMemoryUpdateTaskSettingsViewModel _viewModel;

        public TranslationMemoryUpdateTaskSettingsPage(IUserSettingsService userSettings, ITranslationMemoryUpdateTaskSettingsPageStrategy settingsPageStrategy)
        {
            _userSettings = userSettings;
            _settingsPageStrategy = settingsPageStrategy;
            // Shared user-level settings group, not part of the project settings bundle, so the
            // user name applies across projects.
            _generalTranslationMemorySettings = _userSettings.UserSettings.GetSettingsGroup<GeneralTranslationMemorySettings>();
        }

        public override object GetControl()
        {
            // The view is created once and reused; later calls return the same instance.
            if (_view == null)
            {
                _viewModel = new TranslationMemoryUpdateTaskSettingsViewModel(SettingsBundle.GetSettingsGroup<TranslationMemoryUpdateTaskSettings>(),
                                                                              LanguageDirection,
                                                                              ProjectConfiguration,
                                                                              _settingsPageStrategy.GetDisabledMessageFor(Project),
                                                                              _settingsPageStrategy.IsPageEnabledFor(Project),
#if OTHER_USER_DIALOG_VERSION
                                                                              new ChangeTmUserIdCommand(ProjectConfiguration, _generalTranslationMemorySettings));
#else
                                                                              null);
#endif
            
                _view = new TranslationMemoryUpdateTaskSettingsView { DataContext = _viewModel };
                // Loads the values into the view model after the view has its DataContext.
                _viewModel.SetProperties();
            }
       
            return _view;
        }

        /// <summary>
        /// Like Save, Cancel and the activation hooks, this assumes GetControl has already created
        /// the view model.
        /// </summary>
        public override void ResetToDefaults()
        {
            // A disabled page keeps its values on reset.
            if (_viewModel.IsEnabled)
            {
                _viewModel.Reset();
            }
        }

        public override void Save()
        {
            _viewModel.Save();
        }

        public override void Cancel()
        {
            _viewModel.Cancel();
        }

        public override void OnActivate()
        {
            _viewModel.SetProperties();
        }

        public override void OnDeactivate()
        {
            // Writes the edited values back when the page is left, so validation and saving see
            // them.
            _viewModel.UpdateSettings();
        }

        public override bool ValidateInput()
        {
            return _viewModel.Validate();
        }

        public override void Dispose()
        {
            // Nothing to release when the page was never shown.
            if (_viewModel == null)
                return;
            _view = null;
            _viewModel = null;
        }
    }
}
