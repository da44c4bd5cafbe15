/*
 * Serves credentials from the shared identity cache. Only when prompting is asked for and none are
 * found does it run the server connection wizard and store what the wizard returns in that cache.
 */
using System;
using System.Collections.Generic;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation
{
    /// <summary>
    /// Hands out the credentials kept in the identity cache; a server the user has not signed in to
    /// yet is signed in to with the server connection wizard.
    /// </summary>
    [Service(Id = "MultiTerm.ServerConnectionService", Name = "ServerConnectionService", Scope = ServiceScope.Global)]
    internal class ServerConnectionService : AbstractService, IServerConnectionService
    {
        public IList<Uri> Servers
        {
            // Builds a new list from the cache on every read, so it reflects servers added or
            // removed since the last read.
            get { return IdentityInfoCacheHelpers.GetServers(); }
        }

        public bool ShowManageServersDialog()
        {
            using (var dialog = new ServersDialog())
            {
                dialog.ShowDialog(StudioPlatform.Studio.DefaultOwnerWindow);
            }
            // Returns true however the dialog was closed.
            return true;
        }

        public UserCredentials GetUserCredentials(Uri server, bool promptUserIfCredentialsNotFound)
        {
            UserCredentials credentials = IdentityInfoCacheHelpers.GetUserCredentials(server);
            if (credentials != null || !promptUserIfCredentialsNotFound)
            {
                return credentials;
            }

            using (var wizard = new ServerConnectionWizard { WizardMode = AddEditServerWizardMode.AddServer, Server = server, ShowRememberCredential = true })
            {
                if (!wizard.ShowWizard())
                {
                    return null;
                }

                // The entry is keyed by the wizard's server as entered, with its absolute address
                // and the user's choice to remember the credentials. A cancelled wizard stores
                // nothing and returns null.
                IdentityInfoCache.Default.Add(wizard.Server.OriginalString, wizard.Server.AbsoluteUri, wizard.UserCredentials, wizard.RememberCredentials);
                return wizard.UserCredentials;
            }
        }
    }
}
