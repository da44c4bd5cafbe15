/*
 * Registers a ribbon group shown only in the files view, placed on the home ribbon after the file
 * view group. It fills the group with four bookmark actions, referenced by string id.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Bookmarks.Ribbon
{
    [PluginRibbonGroup(
        Id = "Plugin.BookmarksFilesRibbonGroup",
        Name = "Bookmarks_Name",
        Description = "",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ViewTypeSpecific,
        TargetCommandBarSiteId = "FilesView")]
    [RibbonGroupLocation(
        Path = "TranslationStudio.HomeRibbon",
        InsertAfter = "TranslationStudio.File.View")]
    class BookmarksFilesRibbonGroup : IPluginRibbonGroup
    {
        public void FillRibbonGroup(IRibbonGroup group)
        {
            // The ids are plain strings, so a misspelt id is not caught at compile time.
            group.Add("Plugin.Bookmarks.GotoLastSegmentAnywhereAction");
            group.Add("Plugin.Bookmarks.GotoLastSegmentInCurrentProjectAction");
            group.Add("Plugin.Bookmarks.ConfigureBookmarksAction");
            group.Add("Plugin.Bookmarks.ViewBookmarksAction");
        }
    }
}
