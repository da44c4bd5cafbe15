using System.Linq;
using System.Windows.Input;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ProfileSettings
{
    /// <summary>
    /// The profiles page: exports the assessment settings as a profile file, and imports one into them (where the page
    /// is enabled); an imported profile's categories, severities and scores go into the settings bundle when the page
    /// is saved.
    /// </summary>
    public class ProfileSettingsViewModel : TqaSettingsViewModel
    {
        private readonly TranslationQualityAssessmentSettings _settings;
        private readonly IProfileSettingsImportExportService _importExportService;
        private readonly ISettingsPageSite _site;

        /// <param name="site">The page's site in the settings dialog, whose other open pages show an imported profile.</param>
        public ProfileSettingsViewModel(ITqaSettingsPageStrategy tqaPageStrategy, IProject project,
            TranslationQualityAssessmentSettings settings, IProfileSettingsImportExportService importExportService, ISettingsPageSite site = null)
            : base(tqaPageStrategy, project)
        {
            _settings = settings;
            _importExportService = importExportService;
            _site = site;
            ImportCommand = new DelegateCommand(Import, () => IsEnabled);
            ExportCommand = new DelegateCommand(Export);
        }

        public ICommand ImportCommand { get; }

        public ICommand ExportCommand { get; }

        /// <summary>
        /// Whether a profile was imported since the page opened.
        /// </summary>
        public bool Imported { get; private set; }

        private void Import()
        {
            if (IsEnabled && _importExportService.Import(_settings))
            {
                Imported = true;
                // The category's other open pages (and the scoring page's fail criteria) reload the shared settings, as
                // after an edit on one of them: else they would save what they showed before over the profile.
                _settings.OnTranslationQualityAssessmentSettingsChanged();
                foreach (var page in _site?.Category.SettingsPageCategory.SettingsPages.Where(page => page.IsInitialized && page != _site.Reference)
                    ?? new ISettingsPageReference[0])
                {
                    page.SettingsPage.Refresh();
                }
            }
        }

        private void Export()
        {
            _importExportService.Export(_settings);
        }

        /// <summary>
        /// Writes an imported profile's lists into the bundle (its fail criteria and document types are settings of the
        /// bundle's group already).
        /// </summary>
        public void Save(ISettingsBundle settingsBundle)
        {
            if (!Imported)
            {
                return;
            }

            _settings.SaveFeedbackCategories(settingsBundle);
            _settings.SaveFeedbackSeverities(settingsBundle);
            _settings.SaveFeedbackScores(settingsBundle);
            _settings.OnTranslationQualityAssessmentSettingsChanged();
        }
    }
}
