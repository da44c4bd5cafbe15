/*
 * Fills the bookmark ribbon group in the editor view's advanced ribbon, placed after the
 * translation memory group, with five bookmark command ids.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Bookmarks.Ribbon
{
	/// <summary>
	/// Ribbon Group with bookmark commands for the Editor ribbon tab.
	/// </summary>
	[PluginRibbonGroup(Id = "Plugin.BookmarksEditorRibbonGroup",
		Name = "Bookmarks_Name",
		Description = "",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
		TargetCommandBarSiteId = "EditorView")]
	[RibbonGroupLocation(Path = "EditorAdvancedRibbon", InsertAfter = "AdvancedRibbonTab_TranslationMemoryRibbonGroup")]
	internal class BookmarksEditorRibbonGroup : IPluginRibbonGroup
	{
		public void FillRibbonGroup(IRibbonGroup group)
		{
			// Commands appear in the order they are added; of the two bookmark groups, only this
			// one offers adding a bookmark.
			group.Add("Plugin.Bookmarks.AddBookmarkAction");
			group.Add("Plugin.Bookmarks.GotoLastSegmentAnywhereAction");
			group.Add("Plugin.Bookmarks.GotoLastSegmentInCurrentProjectAction");
			group.Add("Plugin.Bookmarks.ConfigureBookmarksAction");
			group.Add("Plugin.Bookmarks.ViewBookmarksAction");
		}
	}
}
