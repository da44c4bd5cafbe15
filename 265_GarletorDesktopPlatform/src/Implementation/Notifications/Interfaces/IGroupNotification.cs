using System.Collections.ObjectModel;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Interfaces
{
	/// <summary>
	/// The notifications shown together under one title; the key identifies the group.
	/// </summary>
	public interface IGroupNotification
	{
		string Key { get; }

		string Title { get; set; }

		INotificationCommand Action { get; set; }

		bool IsActionVisible { get; set; }

		ObservableCollection<INotification> Notifications { get; set; }
	}
}
