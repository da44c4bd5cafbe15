/*
 * A notification group whose properties are kept in the ViewModelBase store through Get and Set,
 * so a view bound to it can follow edits. Key is fixed at construction.
 */
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Model
{
	/// <summary>
	/// A group of notifications under one title, identified by its key.
	/// </summary>
	public class GroupNotification : ViewModelBase, IGroupNotification
	{
		public GroupNotification(string key)
		{
			Key = key;
			// Starts empty so a new group can take notifications at once. Assigning another
			// collection later goes through Set like the other properties.
			Notifications = new ObservableCollection<INotification>();
		}

		public string Key { get; }

		public string Title { get => Get<string>(); set => Set(value); }

		public INotificationCommand Action { get => Get<INotificationCommand>(); set => Set(nameof(Action), value); }

		public bool IsActionVisible { get => Get<bool>(); set => Set(nameof(IsActionVisible), value); }

		public ObservableCollection<INotification> Notifications { get => Get<ObservableCollection<INotification>>(); set => Set(nameof(Notifications), value); }
	}
}
