using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services.Updater
{
	/// <summary>
	/// Has the update client download and install the update it found.
	/// </summary>
	internal class DownloadAndInstallCommand : NotificationCommand
	{
		private readonly IUpdateService _updateService;

		public DownloadAndInstallCommand(IUpdateService updateService)
		{
			_updateService = updateService;
		}

		public override void Execute(object parameter)
		{
			_updateService.CheckForUpdate(UpdateClientParameters.Install);
		}
	}
}
