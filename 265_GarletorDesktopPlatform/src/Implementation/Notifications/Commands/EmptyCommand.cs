namespace Garletor.Desktop.Platform.Implementation.Notifications.Commands
{
	/// <summary>
	/// A command that does nothing, for notifications whose button only shows text.
	/// </summary>
	public class EmptyCommand : NotificationCommand
	{
		public override void Execute(object parameter)
		{
		}
	}
}
