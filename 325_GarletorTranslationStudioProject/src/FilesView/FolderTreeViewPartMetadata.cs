/*
 * Describes the files view's folder tree part: which view it joins, its singleton flag, its title,
 * description and icon, the part type to create, and one preferred layout.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	class FolderTreeViewPartMetadata : IViewPartMetadata
	{
		public string Id => "FilesView_FolderTreeViewPart";

		/// <summary>
		/// Same string as FilesView.FilesViewId, the Id the files view returns.
		/// </summary>
		public string TargetViewId => "FilesView";

		public string TargetViewName => Garletor.Desktop.Platform.StringResources.FilesView_Name;

		public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.Singleton;

		public string Title { get; set; } = PluginResources.FolderTreeViewPart_Name;

		public string Description { get; set; } = PluginResources.FolderTreeViewPart_Description;

		public System.Drawing.Icon Icon { get; set; } = ImageResources.FilesView;

		/// <summary>
		/// FolderTreeViewPart sets the folder context menu in OnInit, then hands out its
		/// controller's control.
		/// </summary>
		public System.Type ViewPartType => typeof(FolderTreeViewPart);

		public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
		{
			new DockingViewPartLayoutInfo
			{
				// The only layout given docks the tree on the left, 250 wide.
				PreferredLocation = DockedLocation.DockedLeft,
				PreferredWidth = 250,
				TargetConfigurationId = string.Empty
			}
		};
	}
}
