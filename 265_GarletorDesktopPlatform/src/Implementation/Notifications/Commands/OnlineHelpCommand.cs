using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Commands
{
	/// <summary>
	/// Opens the online help on the given topic.
	/// </summary>
	public class OnlineHelpCommand : NotificationCommand
	{
		private readonly string _helpTopic;

		public OnlineHelpCommand(string helpTopic)
		{
			_helpTopic = helpTopic;
		}

		public override void Execute(object parameter)
		{
			GlobalServices.HelpService.ShowContextHelp(_helpTopic);
		}
	}
}
