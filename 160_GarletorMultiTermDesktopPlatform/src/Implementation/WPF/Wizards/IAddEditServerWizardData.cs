/*
 * Declares the data an add-or-edit server wizard holds: its mode, the server address, user
 * credentials and whether to remember them, a server-changed flag, and a list of identity
 * providers.
 */
using System;
using System.Collections.ObjectModel;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Model;
using Garletor.MultiTerm.Desktop.Platform.Wizard;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards
{

    internal interface IAddEditServerWizardData : IWizardData
    {
        AddEditServerWizardMode WizardMode { get; set; }

        Uri ServerAddress { get; set; }

        UserCredentials UserCredentials { get; set; }

        bool RememberCredentials { get; set; }

        bool ShowRememberCredential { get; set; }

        bool ServerChanged { get; set; }

        /// <summary>
        /// Being settable, the whole collection can be replaced, and anything still watching the
        /// old instance will not see the new one.
        /// </summary>
        ObservableCollection<IdentityProvider> IdentityProviders { get; set; }
    }

}
