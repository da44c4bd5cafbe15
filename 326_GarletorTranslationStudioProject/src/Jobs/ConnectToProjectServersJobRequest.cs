using System.Linq;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    /// <summary>
    /// Signs the user in to the servers of the provider's published projects that the user was signed in to before
    /// (no sign-in is asked for), and starts synchronizing the projects of each server that lets the user in.
    /// </summary>
    internal class ConnectToProjectServersJobRequest : AbstractJobRequest
    {
        private readonly IProjectsProvider _projectsProvider;
        private readonly IIdentityInfoCache _identityInfoCache;
        private readonly IServerProjectService _serverProjectService;

        public ConnectToProjectServersJobRequest(IProjectsProvider projectsProvider, IIdentityInfoCache identityInfoCache, IServerProjectService serverProjectService)
            : base(StringResources.ConnectToProjectServersJobRequest_Name)
        {
            _projectsProvider = projectsProvider;
            _identityInfoCache = identityInfoCache;
            _serverProjectService = serverProjectService;
        }

        public override void Execute(IJobExecutionContext context)
        {
            var servers = _projectsProvider.ActiveProjects.Concat(_projectsProvider.CompletedProjects)
                .Where(p => p.PublishProjectOperation.Status == PublicationStatus.Published)
                .GroupBy(p => p.PublishProjectOperation.UnqualifiedServerUri);
            foreach (var server in servers)
            {
                if (!_identityInfoCache.ContainsKey(server.Key.AbsoluteUri)
                    || _serverProjectService.EnsureUserLoggedOn(server.First(), false, null) != LogonStatus.LoggedOn)
                {
                    continue;
                }
                _serverProjectService.StartProjectsSynchronization(server);
            }
        }
    }
}
