using Garletor.MultiTerm.Desktop.Platform.Implementation.Services;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards.Pages
{
    /// <summary>
    /// Last page: validates the sign-in and writes credentials and the remember flag back to the
    /// wizard data.
    /// </summary>
    class AuthenticationWizardPage : AbstractWizardPage<IAddEditServerWizardData>
    {
        #region Private Members

        private IWizardPageSite<IAddEditServerWizardData> _site;
        private AuthenticationView _view;
        private AuthenticationViewModel _viewModel;
        #endregion

        #region Constructor

        public AuthenticationWizardPage()
        {
            this.Required = true;
            _viewModel = new AuthenticationViewModel(false, null, GlobalServices.MessageService, new LoggerFactoryAdapter());
            _view = new AuthenticationView();
            _view.DataContext = _viewModel;
        }

        #endregion

        #region Overridden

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
            return _view;
        }

        /// <summary>
        /// Returning false keeps the wizard open; the data is written only once every check passes.
        /// </summary>
        public override bool OnFinish()
        {
            if (!_viewModel.Validate(true))
            {
                return false;
            }

            // If the helper refuses, the view falls back to the credentials cached for this server
            // and the page stays open.
            if (!ServerConnectionHelpers.CheckUserNameIfAlreadyLoggedOn(StudioPlatform.Studio.DefaultOwnerWindow, Site.Data.ServerAddress, _viewModel.UserCredentials))
            {
                _viewModel.UserCredentials = IdentityInfoCacheHelpers.GetUserCredentials(Site.Data.ServerAddress);
                return false;
            }

            // Expired refresh-token credentials are renewed before being stored, so the caller
            // gets current ones.
            if (_viewModel.UserCredentials.UserType == Enterprise2.MultiTerm.Client.IdentityModel.UserManagerTokenType.RefreshToken && _viewModel.UserCredentials.HasExpired)
            {
                ServerConnectionHelpers.RefreshTokenFromServer(Site.Data.ServerAddress, _viewModel.UserCredentials);
            }

            _site.Data.UserCredentials = _viewModel.UserCredentials;
            _site.Data.RememberCredentials = _viewModel.RememberCredential;
            return true;
        }

        /// <summary>
        /// This is the final page, so Next is always refused.
        /// </summary>
        public override bool OnNext()
        {
            return false;
        }

        /// <summary>
        /// Supposed to hold execution logic that should run every time the dialog and page
        /// is displayed. Pay attention to the <code>first</code> and <code>back</code> values.
        /// Use them to see if this is the first time the page is loaded (because of an Init)
        /// or if the user is back due to a Previous button click.
        /// </summary>
        public override void OnShow(bool first, bool back)
        {
            // Providers are reloaded on every show because going back may have changed the server.
            _viewModel.Initialize(Site.Data.IdentityProviders);

            // A changed server discards any credentials entered earlier, because they belonged to
            // the old address.
            if (_site.Data.ServerChanged)
            {
                _viewModel.RememberCredential = true;
                _viewModel.UserCredentials = null;
            }
            else if (first)
            {
                // On first show only, prefill from the data; later shows keep what the user typed.
                if (_site.Data.UserCredentials != null)
                {
                    _viewModel.RememberCredential = _site.Data.RememberCredentials;
                    _viewModel.UserCredentials = _site.Data.UserCredentials;
                }
                else
                {
                    _viewModel.RememberCredential = true;
                    _viewModel.UserCredentials = null;
                }
            }
        }
        #endregion
    }
}
