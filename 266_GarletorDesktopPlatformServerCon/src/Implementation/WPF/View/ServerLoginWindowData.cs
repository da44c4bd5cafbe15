using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View
{
	/// <summary>
	/// Passed to the window as input and read back by the controller. LoginResult stays null until
	/// the window closes.
	/// </summary>
	internal class ServerLoginWindowData
	{
		public LoginSettings LoginConfig { get; set; }

		public LoginDialogResult LoginResult { get; set; }
	}
}
