/*
 * Plain settings holder for a login dialog with no logic of its own. Every flag defaults to false
 * and Server and UserCredentials to null until a caller sets them.
 */
using System;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers
{
    internal class LoginSettings
    {
        public Uri Server { get; set; }
        public UserCredentials UserCredentials { get; set; }
        public bool ShowRememberCredential { get; set; }
        public bool AllowServerSelection { get; set; }
        public bool AllowServerDetailsEditing { get; set; }
        public bool RememberCredential { get; set; }
        public bool ClearPassword { get; set; }
    }
}
