/*
 * State shared between the wizard's caller and its pages. The caller seeds the mode, address,
 * credentials and remember flags, the server page sets ServerChanged and IdentityProviders, and
 * the authentication page writes the credentials back.
 */
using System;
using System.Collections.ObjectModel;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Model;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.WPF.ViewModel;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards
{
    class AddEditServerWizardData : AbstractWizardData, IAddEditServerWizardData
    {
        #region Properties

        public AddEditServerWizardMode WizardMode { get; set; }

        public Uri ServerAddress { get; set; }

        public UserCredentials UserCredentials { get; set; }

        public bool RememberCredentials { get; set; }

        public bool ShowRememberCredential { get; set; }

        /// <summary>
        /// True when the validated address differs from the previous one, which makes the
        /// authentication page clear the credentials.
        /// </summary>
        public bool ServerChanged { get; set; }

        public ObservableCollection<IdentityProvider> IdentityProviders { get; set; }

        #endregion
    }
}
