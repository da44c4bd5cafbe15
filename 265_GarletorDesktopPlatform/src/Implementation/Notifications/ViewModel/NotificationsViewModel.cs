using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.Desktop.Platform.Implementation.Notifications.ViewModel
{
	/// <summary>
	/// The notification groups a notifications list shows (the manager view's general notifications too).
	/// </summary>
	public class NotificationsViewModel : ViewModelBase, CommandService.Notification.IGeneralNotificationsViewModel
	{
		public NotificationsViewModel(ObservableCollection<IGroupNotification> groupNotifications)
		{
			GroupNotifications = groupNotifications;
		}

		public ObservableCollection<IGroupNotification> GroupNotifications
		{
			get => Get<ObservableCollection<IGroupNotification>>();
			set => Set(nameof(GroupNotifications), value);
		}

		/// <summary>
		/// True while at least one group holds a notification.
		/// </summary>
		public bool HasNotifications
		{
			get
			{
				foreach (var group in GroupNotifications)
				{
					if (group.Notifications.Count > 0)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Tells the view that the groups or their notifications changed.
		/// </summary>
		public void Refresh()
		{
			OnPropertyChanged(nameof(GroupNotifications));
			OnPropertyChanged(nameof(HasNotifications));
		}
	}
}
