/*
 * A WPF ICommand for notifications that also carries a settable NotificationCommandData payload.
 */
using System.Windows.Input;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Interfaces
{
	public interface INotificationCommand : ICommand
	{
		NotificationCommandData CommandData { get; set; }
	}
}
