/*
 * Registers the notifications controller as a view part whose docking layout prefers an unpinned
 * tab on the right side.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Notifications
{
	[ViewPart(
		Id = "NotificationsViewPart",
		Name = "NotificationsViewPart_Name",
		Description = "NotificationsViewPart_Description",
		TargetViewId = "*")]
	[DockingViewPartLayout(
		PreferredGroupStyle = DockingGroupStyle.Tab,
		PreferredLocation = DockedLocation.Right,
		PreferredHeight = 200,
		PreferredWidth = 400,
		MinimumWidth = 150,
		MinimumHeight = 150,
		Pinned = false,
		TargetViewId = "*",
		TargetConfigurationId = "*")]
	public class NotificationsControllerView : NotificationsController
	{
		/// <summary>
		/// Adds no behaviour of its own; the studio and event aggregator go straight to the
		/// NotificationsController base.
		/// </summary>
		public NotificationsControllerView(IStudio studio, IEventAggregator eventAggregator)
			: base(studio, eventAggregator)
		{
		}
	}
}
