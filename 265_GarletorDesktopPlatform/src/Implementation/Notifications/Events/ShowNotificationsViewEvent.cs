namespace Garletor.Desktop.Platform.Implementation.Notifications.Events
{
	/// <summary>
	/// Shows (or hides) the notifications view part; accessListView also brings its list forward.
	/// </summary>
	public class ShowNotificationsViewEvent
	{
		public ShowNotificationsViewEvent(bool show, bool accessListView)
		{
			Show = show;
			AccessListView = accessListView;
		}

		public bool Show { get; }

		public bool AccessListView { get; }
	}
}
