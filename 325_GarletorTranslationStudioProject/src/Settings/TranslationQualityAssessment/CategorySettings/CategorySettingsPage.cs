using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Themes;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.TranslationStudio.Common.TranslationQualityAssessment;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.CategorySettings
{
    /// <summary>
    /// This is the Project settings page for the Translation Quality Assessment settings
    /// </summary>
    internal class CategorySettingsPage : AbstractProjectConfigurationSettingsPage, Desktop.Platform.Settings.ISettingsPageSiteAware
    {
        private CategorySettingsPageControl _control;
        private TranslationQualityAssessmentSettings _settings;
        private readonly ITqaSettingsPageStrategy _verificationStrategy;
        private object _view; // a CategoriesView: kept untyped, so that the page loads where WPF does not
        private TqaSettingsViewModel _viewModel;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Instantiates a new instance of <see cref="CategorySettingsPage"/>.
        /// </summary>
        /// <param name="project">The <see cref="IProject"/> for which this page's configuration applies.</param>
        public CategorySettingsPage(IProject project, ITqaSettingsPageStrategy verificationStrategy, IEventAggregator eventAggregator)
        {
            Project = project;
            _verificationStrategy = verificationStrategy;
            _eventAggregator = eventAggregator;
        }
        /// <summary>
        /// This method will return the control view of the Translation Quality Assessment Settings Project page
        /// </summary>
        public override object GetControl()
        {
            if (_view is not null)
            {
                return _view;
            }

            // Settings are built and placed in edit mode only on the first call; later calls
            // return the cached view, so BeginEdit is not repeated while the page stays open.
            _settings = TQASettings.GetSettings(_settings) ?? TQASettings.InitializeSettings(_settings, SettingsBundle);
            _settings.BeginEdit();

            _control = new CategorySettingsPageControl()
            {
                TranslationQualityAssessmentSettings = _settings,
                SettingsPageSite = Site,
                SettingsBundle = SettingsBundle,
                Categories = LoadDataFromSettings.ConvertSettingsToListOfCategories(_settings.Categories)
            };
            // The grid is filled from the Categories list, so it must be refreshed after that list
            // is assigned.
            _control.UpdateGrid();

            _control.SetUiModeForProject(Project);

            //Init the view
            _viewModel = new TqaSettingsViewModel(_verificationStrategy, Project);
            var view = new CategoriesView
            {
                DataContext = _viewModel
            };
            //Set the WinForm into the Host
            view.Host.Child = _control;
            _view = view;

            // Theming is requested by event once the control exists, so it picks up the current
            // theme.
            _eventAggregator.Publish(new WinFormControlThemeEvent(_control));

            return _view;
        }
        /// <summary>
        /// Restore this page's control's values to those defined in the settings.
        /// </summary>
        public override void Refresh()
        {
            // Rebuilds the list from the settings object, discarding grid edits that have not been
            // saved. This requires GetControl to have run first.
            _control.Categories = LoadDataFromSettings.ConvertSettingsToListOfCategories(_settings.Categories);
            _control.UpdateGrid();
        }
        /// <summary>
        /// Restores this page's control's values to factory defaults.
        /// </summary>
        public override void ResetToDefaults()
        {
            if (_control != null)
            {
                // Cloud projects keep their categories; a null project is treated as non-cloud, so
                // its list is cleared.
                if (Project?.IsLCProject != true)
                {
                    // For this page the default is an empty category list.
                    _control.Categories = new List<CategoryEntryItem>();
                    _control.UpdateGrid();
                }
            }
        }
        public override void Save()
        {
            // Writes the grid's current categories back into the settings bundle; EndEdit follows
            // later in AfterSave.
            SaveDataToSettings.SaveCategories(_settings, _control.Categories, SettingsBundle);
        }
        public override void AfterSave()
        {
            _settings.EndEdit();
        }
        /// <summary>
        /// Dispose resources.
        /// </summary>
        public override void Dispose()
        {
            // Nothing was created if the view was never requested, so there is nothing to dispose.
            if (_view is null) 
                return;
            _control.Dispose();
            _control = null;
            _view = null;
            _viewModel = null;
        }
        public Desktop.Platform.Settings.ISettingsPageSite Site { get; set; }
    }
}
