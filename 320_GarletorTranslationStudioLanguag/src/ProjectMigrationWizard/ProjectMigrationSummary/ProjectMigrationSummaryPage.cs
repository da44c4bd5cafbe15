/*
 * Final page of the project migration wizard: it shows a summary and allows Finish only after a
 * cloud login. Each time the page is shown, its view model reloads from the shared wizard data, so
 * changes made on earlier pages appear when the user returns here. OnFinish checks that the cloud
 * service resolves and reports being logged in. Only then does it record that finish ran and call
 * the base finish. Otherwise it turns on the view model's timed error message and keeps the wizard
 * open.
 */
using System.Windows;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.ProjectMigrationSummary
{
    public class ProjectMigrationSummaryPage : AbstractWPFWizardPage<IProjectMigrationWizardData>
    {
        private readonly ProjectMigrationSummaryView _view;
        private bool _finishWasCalled;
        private bool _isFirstTimeLoad = true;

        public ProjectMigrationSummaryPage()
        {
            _view = new ProjectMigrationSummaryView();
            _view.Loaded += View_Loaded;
            SetControl(_view);
        }

        public override void OnShow(bool first, bool back)
        {
            // Load runs on every show, not just the first, so values reflect the latest
            // selections.
            ViewModel.Load();
        }

        protected override IWizardPageViewModel BuildViewModel(IWizardPageSite<IProjectMigrationWizardData> site)
        {
            return new ProjectMigrationSummaryViewModelBuilder().Build(site.Data);
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isFirstTimeLoad)
            {
                ViewLoaded();
                _view.DataContext = ViewModel;

                _isFirstTimeLoad = false;
            }
        }

        public override void Dispose()
        {
            _view.Loaded -= View_Loaded;
            base.Dispose();
        }

        public override bool OnCancel()
        {
            // Once a finish has gone through, cancel is accepted outright and the base cancel
            // logic is skipped.
            if (_finishWasCalled)
            {
                return true;
            }

            return base.OnCancel();
        }

        public override bool OnFinish()
        {
            ILanguageCloudService languageCloudService = null;
            // A failure to resolve the service is swallowed and handled the same way as a
            // logged-out user.
            try
            {
                languageCloudService = StudioPluginManager.Resolve<ILanguageCloudService>();
            }
            catch
            {
            }
            if (languageCloudService != null && languageCloudService.IsLoggedIn())
            {
                _finishWasCalled = true;

                return base.OnFinish();
            }

            // The builder always creates a ProjectMigrationSummaryViewModel, so this cast matches
            // the view model built for this page.
            var viewModel = ViewModel as ProjectMigrationSummaryViewModel;
            viewModel.ShowTimedErrorMessage = true;

            return false;
        }

        public override bool CanFinish
        {
            // Finish availability is recomputed from the site's page validations on each read;
            // assignments are ignored.
            get => Site.VerifyPageValidations();
            set { }
        }
    }
}
