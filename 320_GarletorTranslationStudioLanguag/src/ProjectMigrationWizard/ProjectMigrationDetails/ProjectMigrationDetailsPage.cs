/*
 * Connects the migration details wizard page to its WPF view. The constructor creates the view and
 * hooks its Loaded event. BuildViewModel builds the view model from the wizard's shared data
 * through a builder. The first Loaded event runs ViewLoaded and then binds the view to ViewModel.
 */
using System.Windows;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.ProjectMigrationDetails
{
    internal class ProjectMigrationDetailsPage : AbstractWPFWizardPage<IProjectMigrationWizardData>
    {
        private readonly ProjectMigrationDetailsView _view;
        private bool _isFirstTimeLoad = true;

        public ProjectMigrationDetailsPage()
        {
            _view = new ProjectMigrationDetailsView();
            _view.Loaded += View_Loaded;
            SetControl(_view);
        }

        public override void OnShow(bool first, bool back)
        {            
        }

        protected override IWizardPageViewModel BuildViewModel(IWizardPageSite<IProjectMigrationWizardData> site)
        {
            return new ProjectMigrationDetailsViewModelBuilder().Build(site.Data);
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            // WPF can raise Loaded again when the view re-enters the visual tree, so the flag lets
            // ViewLoaded and the DataContext assignment run only once.
            if (_isFirstTimeLoad)
            {
                ViewLoaded();
                _view.DataContext = ViewModel;

                _isFirstTimeLoad = false;
            }
        }

        public override void Dispose()
        {
            // Detaching the handler before base disposal means the view's event no longer
            // references this page.
            _view.Loaded -= View_Loaded;
            base.Dispose();
        }
    }
}
