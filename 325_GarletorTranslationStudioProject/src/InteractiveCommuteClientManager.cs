/*
 * Extends the base commute client manager so that each client creation first asks the server
 * connection service to make sure a user is logged on, and only then lets the base class build the
 * client.
 */
using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectManagement
{
    internal class InteractiveCommuteClientManager : CommuteClientManager
    {
        private readonly IServerConnectionService _serverConnectionService;

        public InteractiveCommuteClientManager(IServerConnectionService serverConnectionService)
        {
            _serverConnectionService = serverConnectionService;
        }

        public override ICommuteClient CreateCommuteClient(Uri serverUri)
        {
            // Logon is checked against the unqualified server address, while the base class still
            // receives the full URI.
            var base_uri = GetUnqualifiedServerUri(serverUri);
            _serverConnectionService.EnsureUserLoggedOn(base_uri, true);

            return base.CreateCommuteClient(serverUri);
        }
    }
}
