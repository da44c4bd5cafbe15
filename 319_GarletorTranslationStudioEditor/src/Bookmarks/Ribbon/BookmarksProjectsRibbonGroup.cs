/*
 * Fills the bookmark ribbon group on the projects view's home ribbon, placed after the packages
 * group, with four command ids for navigating to, configuring and viewing bookmarks.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Bookmarks.Ribbon
{
	/// <summary>
	/// Ribbon Group with bookmark commands for the Home ribbon tab.
	/// </summary>
	[PluginRibbonGroup(Id = "Plugin.BookmarksProjectsRibbonGroup",
		Name = "Bookmarks_Name",
		Description = "",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
		TargetCommandBarSiteId = "ProjectsView")]
	[RibbonGroupLocation(Path = "TranslationStudio.HomeRibbon", InsertAfter = "PackagesRibbonGroup")]
	internal class BookmarksProjectsRibbonGroup : IPluginRibbonGroup 
	{
		public void FillRibbonGroup(IRibbonGroup group)
		{
			// These are the editor group's commands without the add-bookmark action, in the same
			// order.
			group.Add("Plugin.Bookmarks.GotoLastSegmentAnywhereAction");
			group.Add("Plugin.Bookmarks.GotoLastSegmentInCurrentProjectAction");
			group.Add("Plugin.Bookmarks.ConfigureBookmarksAction");
			group.Add("Plugin.Bookmarks.ViewBookmarksAction");
		}
	}
}
