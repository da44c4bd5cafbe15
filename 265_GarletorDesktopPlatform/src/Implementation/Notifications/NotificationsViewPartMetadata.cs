using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.IntegrationApi;

namespace Garletor.Desktop.Platform.Implementation.Notifications
{
	internal class NotificationsViewPartMetadata : IViewPartMetadata
	{
		/// <summary>
		/// The id of the notification view, used by other parts such as plugins to register controls in the standard notification (e.g. addin) section.
		/// </summary>
		public string Id => "NotificationsViewPart";
		/// <summary>
		/// The "*" target lets the panel attach to any view.
		/// </summary>
		public string TargetViewId => "*";
		public string TargetViewName => string.Empty;
		public Icon Icon { get; set; } = ImageResources.notification_no;
		public string Title { get; set; } = StringResources.NotificationsViewPart_Name;
		public string Description { get; set; } = StringResources.NotificationsViewPart_Description;
		public System.Type ViewPartType => typeof(NotificationsController);
		public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.None;

		/// <summary>
		/// By default the panel docks on the right as a tab, 400x200, unpinned, and cannot shrink
		/// below 150x150.
		/// </summary>
		public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
		{
			new DockingViewPartLayoutInfo
			{
				PreferredGroupStyle = DockingGroupStyle.Tab,
				PreferredLocation = DockedLocation.Right,
				PreferredHeight = 200,
				PreferredWidth = 400,
				MinimumWidth = 150,
				MinimumHeight = 150,
				Pinned = false,
				TargetConfigurationId = "*"
			}
		};
	}
}
