/*
 * Builds the task settings view and its view model once, on the first GetControl call, and then
 * hands reset, validation, save and activation to that view model. Every override except Dispose
 * dereferences the view model, so GetControl has to run first. Leaving the page saves, just as an
 * explicit save does.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.TranslationMemory;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslateTask
{
    class TranslateTaskSettingsPage : AbstractProjectConfigurationSettingsPage
    {
        private object _control; // a TranslateTasksSettingsView: kept untyped, so that the page loads where WPF does not
        private TranslateTaskSettingsViewModel _viewModel;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILoggerFactory _loggerFactory;

        public TranslateTaskSettingsPage(IEventAggregator eventAggregator, ILoggerFactory loggerFactory)
        {
            _eventAggregator = eventAggregator;
            _loggerFactory = loggerFactory;
        }

        public override object GetControl()
        {
            // Later calls return the same view without rebuilding it, so the edits held by the
            // view model survive repeated requests.
            if (_control == null)
            {
                _control = new TranslateTasksSettingsView();
                _viewModel = new TranslateTaskSettingsViewModel(SettingsBundle.GetSettingsGroup<TranslationMemorySettings>(), 
                    SettingsBundle.GetSettingsGroup<TranslateTaskSettings>(), 
                    _eventAggregator,
                    StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<ITranslationProviderService>(),
                    _loggerFactory.CreateLogger<TranslateTaskSettingsViewModel>());
                ((TranslateTasksSettingsView)_control).DataContext = _viewModel;
            }
            return _control;
        }

        public override void ResetToDefaults()
        {
            _viewModel.Reset();
        }

        public override bool ValidateInput()
        {
            return !(_viewModel.HasErrors);
        }

        public override void Save()
        {
            _viewModel.Save();
        }

        public override void OnActivate()
        {
            _viewModel.Activate(LanguageDirection, ProjectConfiguration);
        }

        public override void OnDeactivate()
        {
            // Deactivation saves as well, so switching to another page keeps the edits.
            _viewModel.Save();
        }

        public override void Dispose()
        {
            _control = null;
            // Null-conditional because the page can be disposed without GetControl ever having
            // run.
            _viewModel?.Dispose();
            _viewModel = null;
        }
    }
}
