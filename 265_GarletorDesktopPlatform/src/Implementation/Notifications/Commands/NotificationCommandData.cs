using System.Drawing;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Commands
{
	/// <summary>
	/// What a notification's button or link shows: its text, tooltip and icon.
	/// </summary>
	public class NotificationCommandData
	{
		public string CommandText { get; set; }

		public string CommandToolTip { get; set; }

		public Icon CommandIcon { get; set; }
	}
}
