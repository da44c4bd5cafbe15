/*
 * Fetches every user on one server. It first makes sure a user is logged on, on the calling
 * thread. Then, on a thread-pool task, it creates a user manager client for the server's absolute
 * URI, reads all users and returns them sorted by display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade
{
    public class ProjectServerUsersFacade : IProjectServerUsersFacade
    {
        private readonly Uri _server;
        private readonly IServerConnectionService _serverConnectionService;
        private readonly IUserManagerClientFactory _userManagerClientFactory;

        public ProjectServerUsersFacade(Uri server, IServerConnectionService serverConnectionService,
            IUserManagerClientFactory userManagerClientFactory)
        {
            _server = server;
            _serverConnectionService = serverConnectionService;
            _userManagerClientFactory = userManagerClientFactory;
        }

        public Task<IEnumerable<UserDetails>> GetAllUsers()
        {
            // This runs synchronously before Task.Run, so the logon step happens on the caller's
            // thread and not on the background task.
            _serverConnectionService.EnsureUserLoggedOn(_server);

            return Task.Run(() =>
            {

                // A new client is created for each call and disposed when the lambda returns.
                using (var userManagerClient = _userManagerClientFactory.Create(_server.AbsoluteUri, null))
                {
                    return userManagerClient.GetAllUsers().OrderBy(u => u.DisplayName).AsEnumerable();
                }
            });
        }
    }
}
