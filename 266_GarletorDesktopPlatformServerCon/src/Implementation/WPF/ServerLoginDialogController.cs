using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF
{
	internal class ServerLoginDialogController
	{
		private readonly IDisplayService _displayService;

		public ServerLoginDialogController(IDisplayService displayService)
		{
			_displayService = displayService;
		}

		/// <summary>
		/// The window fills LoginResult on the same windowData object when it closes, and that
		/// object's result is what this method returns.
		/// </summary>
		public LoginDialogResult ShowDialog(LoginSettings loginSettings)
		{
			var windowData = new ServerLoginWindowData
			{
				LoginConfig = loginSettings
			};
			_displayService.ShowDialog<IWindow<ServerLoginWindowData>, ServerLoginWindowData>(windowData);

			return windowData.LoginResult;
		}
	}
}
