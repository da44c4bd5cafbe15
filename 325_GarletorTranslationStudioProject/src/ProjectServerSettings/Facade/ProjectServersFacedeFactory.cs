/*
 * Creates the server-backed facades. Each users facade gets a new server connection from
 * ProjectServersFacade and a client factory resolved from StudioPluginManager when the call is
 * made. The phases facade ignores the Uri and uses the fixed local phase list.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade
{
    internal class ProjectServersFacedeFactory : IProjectServerFacadeFactory
    {
        public IProjectServerUsersFacade CreateProjectServerUsers(Uri server)
        {
            return new ProjectServerUsersFacade(
                server,
                ProjectServersFacade.CreateServerConnection(),
                StudioPluginManager.Resolve<IUserManagerClientFactory>());
        }

        public IProjectServerPhasesFacade CreateProjectServerPhases(Uri server)
        {
            return new ProjectServerPhasesFacade();
        }
    }
}
