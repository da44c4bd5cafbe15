/*
 * Notification command that opens a stored link through the operating system shell; it can run
 * only when a link was given.
 */
using System.Diagnostics;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;

namespace Garletor.Desktop.Platform.Implementation.Services.Updater
{
	/// <summary>
	/// Opens a web page in the user's browser.
	/// </summary>
	public class OpenLinkCommand : NotificationCommand
	{
		private readonly string _link;

		public OpenLinkCommand(string link)
		{
			_link = link;
		}

		public override bool CanExecute(object parameter)
		{
			return !string.IsNullOrEmpty(_link);
		}

		public override void Execute(object parameter)
		{
			// UseShellExecute lets the shell choose the registered handler for the link.
			Process.Start(new ProcessStartInfo(_link) { UseShellExecute = true });
		}
	}
}
