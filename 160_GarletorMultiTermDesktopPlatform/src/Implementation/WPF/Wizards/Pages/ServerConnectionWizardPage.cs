using System;
using System.Threading.Tasks;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards.Pages
{
    /// <summary>
    /// First page: validates the address and loads the server's identity providers before allowing
    /// Next.
    /// </summary>
    class ServerConnectionWizardPage : AbstractWizardPage<IAddEditServerWizardData>
    {
        #region Private Members

        private IWizardPageSite<IAddEditServerWizardData> _site;
        private ServerConnectionView _serverConnectionView;
        private ServerConnectionViewModel _serverConnectionViewModel;
        /// <summary>
        /// Set by OnCancel and checked inside the wait loop, so cancel can break the wait.
        /// </summary>
        private bool _isCancelled;
        #endregion

        #region Constructor

        public ServerConnectionWizardPage()
        {
            this.Required = true;
            _serverConnectionViewModel = new ServerConnectionViewModel(GlobalServices.MessageService, StudioPlatform.Studio.DefaultOwnerWindow);
            _serverConnectionView = new ServerConnectionView();
            _serverConnectionView.DataContext = _serverConnectionViewModel;
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Handles any initialization and storing of variables that needs to be done before
        /// the dialog is displayed. For instance how to initialize your user interface 
        /// components based on the values in the data store.
        /// </summary>
        protected override void OnInit(IWizardPageSite<IAddEditServerWizardData> site)
        {
            _site = site;
        }

        /// <summary>
        /// Disposes the wizard page
        /// </summary>
        public override void Dispose()
        {
            
        }

        /// <summary>
        /// Gets the control to be rendered.
        /// </summary>
        public override IWizardControl GetControl()
        {
            return _serverConnectionView;
        }

        public override bool OnFinish()
        {
            return false;
        }

        public override bool OnCancel()
        {
            _isCancelled = true;
            return base.OnCancel();
        }
        /// <summary>
        /// Can be used to add implicit validation logic such as if you're user must provide
        /// a valid value you should not return true unless the validation succeeds. In this
        /// method you'll read WizardData for initialization purposes and write to it when
        /// data is provided by user.
        /// </summary>
        public override bool OnNext()
        {
            // Ignores Next while a provider load is still running.
            if (_serverConnectionViewModel.IsInProgress)
            {
                return false;
            }

            if (!_serverConnectionViewModel.Validate())
            {
                return false;
            }
            // This compares Uri values, so an identical address counts as unchanged.
            _site.Data.ServerChanged = _site.Data.ServerAddress != _serverConnectionViewModel.ValidatedServerAddress;
            // Providers already loaded for the same server are reused without another request.
            if (_site.Data.IdentityProviders != null && !_site.Data.ServerChanged)
            {
                return true;
            }
            _serverConnectionViewModel.IsInProgress = true;

            // The load runs on a worker thread. The continuation clears IsInProgress whether the
            // load succeeds or fails.
            Task.Factory.StartNew(LoadIdentityProviders).ContinueWith((task) =>
            {
                if (task.IsFaulted)
                {
                    _site.Data.IdentityProviders = null;
                }
                _serverConnectionViewModel.IsInProgress = false;
            });
            
            // Pumps UI messages while waiting, so the window stays responsive and Cancel can be
            // clicked.
            while (_serverConnectionViewModel.IsInProgress)
            {
                DoEvents.Do();
                if (_isCancelled)
                {
                    return false;
                }
            }
            if (_isCancelled)
            {
                return false;
            }
            // A null result is shown as a communication error. An exception thrown by the load
            // also leaves the value null.
            if (_site.Data.IdentityProviders == null)
            {
                GlobalServices.MessageService.ShowError(StudioPlatform.Studio.DefaultOwnerWindow, StringResources.ServersDialog_CommunicationError);
                return false;
            }
            // The address is committed only after providers load, so ServerChanged is measured
            // against the last good server.
            _site.Data.ServerAddress = _serverConnectionViewModel.ValidatedServerAddress;
            return true;
       
        }

        /// <summary>
        /// Runs off the UI thread and writes straight into the shared wizard data.
        /// </summary>
        private bool LoadIdentityProviders()
        {
            Uri validatedServerAddress = _serverConnectionViewModel.ValidatedServerAddress;
            _site.Data.IdentityProviders = IdentityProviderHelpers.GetIdentityProviders(validatedServerAddress);
            return true;
        }
        /// <summary>
        /// Supposed to hold execution logic that should run every time the dialog and page
        /// is displayed. Pay attention to the <code>first</code> and <code>back</code> values.
        /// Use them to see if this is the first time the page is loaded (because of an Init)
        /// or if the user is back due to a Previous button click.
        /// </summary>
        public override void OnShow(bool first, bool back)
        {
            // In add mode the view is not prefilled from the data.
            if (first && _site.Data.WizardMode == AddEditServerWizardMode.EditServer)
            {
                _serverConnectionViewModel.Initialize(_site.Data.ServerAddress);
            }
        }

        #endregion
    }
}
