/*
 * Adds a command that jumps, through the bookmark navigator, to the last-segment bookmark of the
 * current project. Its enabled state follows HasLastSegmentInCurrentProjectBookmark, which is read
 * at construction and after every AutoBookmarksUpdated event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Bookmarks.Ribbon
{
    class GotoLastSegmentInCurrentProjectActionInfo : IActionMetaData
    {
		public string Id => @"Plugin.Bookmarks.GotoLastSegmentInCurrentProjectAction";
		public string Text => StringResources.GotoLastSegmentInCurrentProjectAction_Name;
	    public string TooltipText => StringResources.GotoLastSegmentInCurrentProjectAction_Description;
	    public Icon Icon => ImageResources.bookmark_green_next;
	    public ActionSize Size => ActionSize.Large;
	    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CommandBars;
	    public string TargetCommandBarSiteId => "EditorView";
	    public string Category => StringResources.Category_Editor;
	    public bool CanChangeShortcut => true;
	    public bool VisibleToUsers => true;
	    public Type ActionType => typeof(GotoLastSegmentInCurrentProjectAction);
	    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

    class GotoLastSegmentInCurrentProjectAction : AbstractAction
    {
	    private readonly IBookmarkNavigator _navigator;

	    public GotoLastSegmentInCurrentProjectAction(IBookmarkNavigator navigator)
	    {
		    _navigator = navigator;

		    // Seeding Enabled here puts the command in the right state before any
		    // AutoBookmarksUpdated event has fired.
		    Enabled = _navigator.HasLastSegmentInCurrentProjectBookmark();

		    // This listens to the same navigator event as the anywhere command but checks the
		    // current-project bookmark, so the two buttons can be enabled independently.
		    _navigator.AutoBookmarksUpdated += (sender, args) =>
		    {
			    Enabled = _navigator.HasLastSegmentInCurrentProjectBookmark();
		    };
	    }

	    public override void Execute()
	    {
		    _navigator.GoToLastSegmentInCurrentProject();
	    }
    }
}
