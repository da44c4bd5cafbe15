/*
 * A command shown in the Knowledge Center and under the application menu's Setup location that
 * opens the dialog for managing server connections. The connection service comes in through the
 * constructor and is kept for later use. Execute only forwards to it.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    [Action(Id = "ManageServerConnectionsAction", Name = "ManageServerConnectionsAction_Name", Icon = "ManageServerConnections", Description = "ManageServerConnectionsAction_Description", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.KnowledgeCenter, Category="Category_Window")]
    [RibbonApplicationMenuLocation(Path = "ApplicationMenu.Setup")]
    internal class ManageServerConnectionsAction : AbstractAction
    {
        /// <summary>
        /// Stored once at construction; Execute calls it without a null check.
        /// </summary>
        private readonly IServerConnectionService _serverConnectionService;

        public ManageServerConnectionsAction(IServerConnectionService serverConnectionService)
        {
            _serverConnectionService = serverConnectionService;
        }

        public override void Execute()
        {
            _serverConnectionService.ShowManageServersDialog();
        }
    }
}
