/*
 * Hosts the location view in the wizard and binds it to a location view model built on the
 * wizard's shared data. The binding is made on the view's first Loaded event only. OnShow reloads
 * the model on later visits, and Dispose unhooks the Loaded handler.
 */
using System.Windows;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.ViewModels;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Views;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard
{
    /// <summary>
    /// The open server project wizard's location page: the folder the project is opened into.
    /// </summary>
    internal class SelectLocationWizardPage : AbstractWPFWizardPage<IOpenServerProjectWizardData>
    {
        private readonly SelectLocationView _view;
        /// <summary>
        /// True until the first Loaded event has run; until then OnShow calls no Load.
        /// </summary>
        private bool _isFirstTimeLoad = true;

        public SelectLocationWizardPage()
        {
            _view = new SelectLocationView();
            _view.Loaded += View_Loaded;
            SetControl(_view);
        }

        public override void OnShow(bool first, bool back)
        {
            // The wizard's data may have changed on another page since this one was shown.
            if (!first && !_isFirstTimeLoad)
            {
                // Load keeps a ClientLocation already saved in the data, so a path chosen on this
                // page earlier comes back instead of a fresh default.
                ViewModel.Load();
            }
        }

        protected override IWizardPageViewModel BuildViewModel(IWizardPageSite<IOpenServerProjectWizardData> site)
        {
            return new SelectLocationViewModel(site.Data);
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
    }
}
