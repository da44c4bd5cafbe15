using System;
using System.Collections.ObjectModel;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Model;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers
{
    /// <summary>
    /// The ways of signing in that a server offers.
    /// </summary>
    internal static class IdentityProviderHelpers
    {
        /// <summary>
        /// Asks the server for its identity providers; a provider whose name names no known kind of
        /// sign-in is taken as single sign-on.
        /// </summary>
        public static ObservableCollection<IdentityProvider> GetIdentityProviders(Uri server)
        {
            var providers = new ObservableCollection<IdentityProvider>();
            using (var userManager = new UserManagerClient(server.AbsoluteUri))
            {
                foreach (var provider in userManager.GetIdentityProviders())
                {
                    providers.Add(new IdentityProvider
                    {
                        Name = provider.Name,
                        DisplayName = provider.DisplayName,
                        SigninUrl = provider.SigninUrl,
                        Type = TypeOf(provider.Name),
                    });
                }
            }

            return providers;
        }

        private static IdentityProviderType TypeOf(string name)
        {
            IdentityProviderType type;
            return Enum.TryParse(name, true, out type) ? type : IdentityProviderType.SingleSignOnSaml2;
        }
    }
}
