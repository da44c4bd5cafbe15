using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
    /// <summary>
    /// Extends the CommuteClientManager and ensures the user is logged on to the server
    /// when a CommuteClient is created.
    /// </summary>
    class InteractiveCommuteClientManager : CommuteClientManager
    {
        private readonly IServerConnectionService _serverConnectionService;

        public InteractiveCommuteClientManager(IProjectServerCommuteClientFactory factory, IServerConnectionService serverConnectionService)
            : base(factory)
        {
            _serverConnectionService = serverConnectionService;
        }

        public override ICommuteClient CreateCommuteClient(Uri serverUri)
        {
            // Logon is keyed by the unqualified server address rather than the full project URI.
            var unqualifiedServerUri = GetUnqualifiedServerUri(serverUri);

            // lets ensure the user is logged on
            // second argument is interactive, and would be set to false for noninteractive session
            _serverConnectionService.EnsureUserLoggedOn(unqualifiedServerUri, true);

            // The client is created only after the logon call returns, so it never starts talking
            // to the server before a session exists; the full serverUri is passed here, not the
            // unqualified one.
            return base.CreateCommuteClient(serverUri);
        }
    }
}
