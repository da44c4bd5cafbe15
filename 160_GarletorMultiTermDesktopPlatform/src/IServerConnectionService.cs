using System;
using System.Collections.Generic;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin
{
    /// <summary>
    /// The terminology servers the user is signed in to: the credentials kept for each.
    /// </summary>
    public interface IServerConnectionService : IService
    {
        /// <summary>
        /// The credentials kept for the server; when there are none and <paramref name="promptUserIfCredentialsNotFound"/>
        /// is set, the user is asked to sign in. Null when there are none and the user gave none.
        /// </summary>
        UserCredentials GetUserCredentials(Uri server, bool promptUserIfCredentialsNotFound);

        /// <summary>
        /// The servers the user has signed in to (whose credentials are kept).
        /// </summary>
        IList<Uri> Servers { get; }

        /// <summary>
        /// Lets the user add, edit and remove servers.
        /// </summary>
        bool ShowManageServersDialog();
    }
}
