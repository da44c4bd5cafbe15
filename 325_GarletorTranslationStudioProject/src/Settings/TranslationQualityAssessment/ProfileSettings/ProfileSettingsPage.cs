/*
 * Hosts the profile import and export view for the TQA settings shared by a dialog's pages.
 * GetControl builds the view model once and wires it to three things: the shared settings, an
 * import/export service over a new TQAProcessor and the platform's file dialogs, and the page's
 * Site. Through the Site, an import refreshes the other open pages. Save hands the page's bundle
 * to the view model, which writes to it only after an import.
 */
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ProfileSettings
{
    /// <summary>
    /// The TQA category's profiles page: imports and exports the assessment settings the category's pages share as a
    /// profile file, through the platform's file dialogs.
    /// </summary>
    internal class ProfileSettingsPage : AbstractProjectConfigurationSettingsPage, ISettingsPageSiteAware
    {
        private readonly ITqaSettingsPageStrategy _tqaSettingsPageStrategy;
        private readonly IMessageService _messageService;
        private object _view; // a ProfileSettingsPageView: kept untyped, so that the page loads where WPF does not
        private ProfileSettingsViewModel _viewModel;

        public ProfileSettingsPage(IProject project, ITqaSettingsPageStrategy tqaSettingsPageStrategy, IMessageService messageService)
        {
            Project = project;
            _tqaSettingsPageStrategy = tqaSettingsPageStrategy;
            _messageService = messageService;
        }

        /// <summary>
        /// Set from outside the page. The value it holds when GetControl first runs is the one the
        /// view model keeps; if it is null then, an import refreshes no other page.
        /// </summary>
        public ISettingsPageSite Site { get; set; }

        public override object GetControl()
        {
            if (_view != null)
            {
                return _view;
            }

            // Same lookup as the other TQA pages: the shared settings if present, otherwise loaded
            // from this bundle and shared from then on.
            var settings = TQASettings.GetSettings(null) ?? TQASettings.InitializeSettings(null, SettingsBundle);
            _viewModel = new ProfileSettingsViewModel(_tqaSettingsPageStrategy, Project, settings,
                new ProfileSettingsImportExportService(new TQAProcessor(), _messageService,
                    StudioPluginManager.Resolve<IOpenFileDialog>(), StudioPluginManager.Resolve<ISaveFileDialog>()), Site);
            _view = new ProfileSettingsPageView { DataContext = _viewModel };
            return _view;
        }

        public override void Save()
        {
            // Nothing is written if the control was never built or no profile was imported.
            _viewModel?.Save(SettingsBundle);
        }

        public override void Dispose()
        {
            // Dropping the view model also drops its Imported flag, so a later GetControl starts
            // without a pending import.
            _view = null;
            _viewModel = null;
        }
    }
}
