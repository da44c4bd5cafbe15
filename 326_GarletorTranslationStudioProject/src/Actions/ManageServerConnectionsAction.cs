/*
 * Action that, when run, opens the dialog for managing server connections through the injected
 * server connection service; it holds no other state.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.ServerConnectionPlugin;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
	class ManageServerConnectionsAction : AbstractAction
	{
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
