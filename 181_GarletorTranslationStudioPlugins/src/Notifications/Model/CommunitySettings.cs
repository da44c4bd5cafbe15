using System;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model
{
	/// <summary>
	/// The user's community notification settings: whether they are shown, how often the community is asked
	/// and the date of the last notification shown.
	/// </summary>
	public class CommunitySettings
	{
		public bool NotificationsEnabled { get; set; } = true;

		public int CheckIntervalMinutes { get; set; } = 60;

		public DateTime LastNotificationDate { get; set; } = DateTime.MinValue;
	}
}
