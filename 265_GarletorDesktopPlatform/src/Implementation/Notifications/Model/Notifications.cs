/*
 * One notification as a bindable model. Every property is stored through ViewModelBase's Get and
 * Set, and both detail lists start empty. The class holds no logic of its own: the notifications
 * service matches Id to replace or remove a notification, and the controller picks Action,
 * LinkAction or ClearNotificationAction by the name of the clicked button.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Model
{
	/// <summary>
	/// A notification; its properties notify the view when they change.
	/// </summary>
	public class Notifications : ViewModelBase, INotification
	{
		public Notifications()
		{
			AlwaysVisibleDetails = new List<string>();
			// Adding or removing items inside these lists works on the List<string> itself and
			// does not pass through Set. Only assigning a whole new list goes through the setter.
			OtherDetails = new List<string>();
		}

		/// <summary>
		/// This is the value the service compares when a notification with the same id is added
		/// again or removed.
		/// </summary>
		public Guid Id { get => Get<Guid>(); set => Set(nameof(Id), value); }

		public Guid Owner { get => Get<Guid>(); set => Set(nameof(Owner), value); }

		public string Title { get => Get<string>(); set => Set(value); }

		public List<string> AlwaysVisibleDetails { get => Get<List<string>>(); set => Set(nameof(AlwaysVisibleDetails), value); }

		public List<string> OtherDetails { get => Get<List<string>>(); set => Set(nameof(OtherDetails), value); }

		public INotificationCommand Action { get => Get<INotificationCommand>(); set => Set(nameof(Action), value); }

		public INotificationCommand LinkAction { get => Get<INotificationCommand>(); set => Set(nameof(LinkAction), value); }

		/// <summary>
		/// The controller runs this command for the button named "CloseNotificationButton".
		/// </summary>
		public INotificationCommand ClearNotificationAction { get => Get<INotificationCommand>(); set => Set(nameof(ClearNotificationAction), value); }

		public bool IsActionVisible { get => Get<bool>(); set => Set(nameof(IsActionVisible), value); }

		public bool IsLinkVisible { get => Get<bool>(); set => Set(nameof(IsLinkVisible), value); }

		public bool IsExpanderVisible { get => Get<bool>(); set => Set(nameof(IsExpanderVisible), value); }

		public bool AllowsUserToDismiss { get => Get<bool>(); set => Set(nameof(AllowsUserToDismiss), value); }

		public bool IsRead { get => Get<bool>(); set => Set(nameof(IsRead), value); }
	}
}
