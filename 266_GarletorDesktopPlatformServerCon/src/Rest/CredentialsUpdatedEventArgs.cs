/*
 * Carries the server address as a string and the credentials that a login or token refresh
 * produced for it.
 */
using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Rest
{
    public class CredentialsUpdatedEventArgs : EventArgs
    {
        public string Uri { get; set; }

        public UserCredentials Credentials { get; set; }
    }
}
