using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Interfaces
{
	/// <summary>
	/// One notification in a notification group: a title, details that always show and details that
	/// can be expanded, an action button, a link and a way for the user to clear it.
	/// </summary>
	public interface INotification
	{
		Guid Id { get; set; }

		/// <summary>
		/// The object the notification is about (a project, a task), or Guid.Empty.
		/// </summary>
		Guid Owner { get; set; }

		string Title { get; set; }

		List<string> AlwaysVisibleDetails { get; set; }

		List<string> OtherDetails { get; set; }

		INotificationCommand Action { get; set; }

		INotificationCommand LinkAction { get; set; }

		/// <summary>
		/// Removes the notification from its group when the user closes it.
		/// </summary>
		INotificationCommand ClearNotificationAction { get; set; }

		bool IsActionVisible { get; set; }

		bool IsLinkVisible { get; set; }

		bool IsExpanderVisible { get; set; }

		bool AllowsUserToDismiss { get; set; }

		bool IsRead { get; set; }
	}
}
