using System.Diagnostics;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications
{
	/// <summary>
	/// Opens a notification's page of the community in the browser.
	/// </summary>
	public class OpenCommunityLinkCommand : NotificationCommand
	{
		public OpenCommunityLinkCommand(string url)
		{
			Url = url;
		}

		public string Url { get; }

		public override bool CanExecute(object parameter) => !string.IsNullOrEmpty(Url);

		public override void Execute(object parameter)
		{
			Process.Start(new ProcessStartInfo(Url) { UseShellExecute = true });
		}
	}
}
